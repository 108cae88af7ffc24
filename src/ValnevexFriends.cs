using GameServer;

namespace Frankfurt
{
	/// <summary>
	/// The logged-in player's friend list on the server.
	/// </summary>
	public class ValnevexFriends
	{
		/// <summary>
		/// The friend of that id, or null when they are not the player's friend.
		/// </summary>
		public ValnevexFriend GetFriend(string id)
		{
			ServerAccount player = GameServerHost.GetAccount(AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId());
			if (player == null || !player.Friends.Contains(id))
			{
				return null;
			}
			ServerAccount friend = GameServerHost.GetAccount(id);
			return new ValnevexFriend(friend.DisplayName, friend.PictureUrl);
		}
	}
}
