namespace Frankfurt
{
	/// <summary>
	/// The logged-in player's friends and leaderboards, read from the game server.
	/// </summary>
	public class SocialManager : AutoSingleton<SocialManager>
	{
		public ValnevexFriends Friends { get; private set; } = new ValnevexFriends();

		public ValnevexLeaderboards Leaderboards { get; private set; } = new ValnevexLeaderboards();
	}
}
