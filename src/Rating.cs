/// <summary>
/// A fish's quality grade, from D (0) to S (4); None (-1) means "not chosen".
/// </summary>
public enum Rating
{
	None = -1,
	D,
	C,
	B,
	A,
	S
}
