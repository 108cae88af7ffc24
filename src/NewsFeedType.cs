/// <summary>
/// The feeds a news item can show in.
/// </summary>
public enum NewsFeedType
{
	friends
}
