// Stands in for the game's online server: an account it keeps.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// An account: its id, display name, language (as the strings table names it, e.g. "en"),
	/// picture, friends (ids) and inbox.
	/// </summary>
	public class ServerAccount
	{
		public ServerAccount(string id, string displayName, string language, string pictureUrl)
		{
			Id = id;
			DisplayName = displayName;
			Language = language;
			PictureUrl = pictureUrl;
			Friends = new List<string>();
			Inbox = new List<ServerMessage>();
		}

		public string Id { get; private set; }

		public string DisplayName { get; private set; }

		public string Language { get; private set; }

		public string PictureUrl { get; private set; }

		public List<string> Friends { get; private set; }

		public List<ServerMessage> Inbox { get; private set; }
	}
}
