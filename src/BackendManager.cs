using GameServer;
using System;

/// <summary>
/// The player's session on the game server. Each frame it takes the messages waiting for the
/// player and raises the game event of each message type.
/// </summary>
public class BackendManager : AutoSingleton<BackendManager>
{
	public BackendCredentials Credentials { get; private set; }

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		Credentials = new BackendCredentials(string.Empty, string.Empty);
		base.OnAwake();
	}

	/// <summary>
	/// Logs in as the account of that name, made first (in the current language) when the server
	/// has none.
	/// </summary>
	public void Login(string username, Action onDone)
	{
		ServerAccount account = GameServerHost.FindAccount(username);
		if (account == null)
		{
			account = GameServerHost.CreateAccount(username, LocalizationManager.CurrentLanguage);
		}
		Credentials = new BackendCredentials(account.Id, account.DisplayName);
		onDone();
	}

	private void Update()
	{
		foreach (ServerMessage message in GameServerHost.TakeMessages(Credentials.GetValnevexId()))
		{
			switch (EnumUtil.Parse(message.Type, BackendMessageType.invalid))
			{
			case BackendMessageType.friendScore:
				GameEvents.OnFriendsLeaderboardScoreBeaten(message.Date, FriendScoreContextData.FromJsonData(message.Data));
				break;
			case BackendMessageType.friendCatch:
				GameEvents.OnFriendsCatch(message.Date, FriendCatchContextData.FromJsonData(message.Data));
				break;
			case BackendMessageType.tournamentScore:
				GameEvents.OnTournamentScoreBeaten(message.Date, TournamentScoreContextData.FromJsonData(message.Data));
				break;
			}
		}
	}
}
