/// <summary>
/// The kinds of news item, with invalid first at the default value zero.
/// </summary>
public enum NewsType
{
	invalid,
	friendScore,
	friendCatch
}
