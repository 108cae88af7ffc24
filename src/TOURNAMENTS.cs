/// <summary>
/// Key-value table keys of the tournaments.
/// </summary>
public static class TOURNAMENTS
{
	/// <summary>
	/// Most seconds of random delay added to a tournament's end notification.
	/// </summary>
	public const string NOTIFICATIONS_OFFSET = "tournamentsNotificationsOffset";
}
