/// <summary>
/// How strongly a fish's steering pursues or flees, from Low to Top.
/// </summary>
public enum Urgency
{
	Low,
	Mid,
	High,
	Top
}
