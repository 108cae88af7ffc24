namespace Frankfurt
{
	/// <summary>
	/// The logged-in player's friends and leaderboards, read from the game server. Kept across
	/// scenes, so boards fetched at boot still serve the claims in the menu.
	/// </summary>
	public class SocialManager : AutoSingleton<SocialManager>
	{
		public ValnevexFriends Friends { get; private set; } = new ValnevexFriends();

		public ValnevexLeaderboards Leaderboards { get; private set; } = new ValnevexLeaderboards();

		protected override void OnAwake()
		{
			DontDestroyOnLoad(gameObject);
			base.OnAwake();
		}
	}
}
