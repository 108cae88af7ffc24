using GameServer;
using System;
using System.Collections;

/// <summary>
/// The player's session on the game server. Each frame it takes the messages waiting for the
/// player and raises the game event of each message type. It keeps the player's profile on the
/// server, and saves the preferences when the application pauses (after the device notices are
/// scheduled) or quits.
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
	/// has none, and loads the account's profile from the server.
	/// </summary>
	public void Login(string username, Action onDone)
	{
		ServerAccount account = GameServerHost.FindAccount(username);
		if (account == null)
		{
			account = GameServerHost.CreateAccount(username, LocalizationManager.CurrentLanguage);
		}
		Credentials = new BackendCredentials(account.Id, account.DisplayName);
		LoadProfile();
		onDone();
	}

	/// <summary>
	/// A stored profile that is ahead of the local player (Player.CompareTo) replaces the player in
	/// the preferences. isNew tells that the server had none.
	/// </summary>
	private void LoadProfile()
	{
		string stored = GameServerHost.GetProfile(Credentials.GetValnevexId());
		if (stored != null)
		{
			Hashtable data = stored.hashtableFromJson();
			if (Player.FromJsonData(data).CompareTo(Player.Current) > 0)
			{
				Preference.SetHashtable("Player", (Hashtable)data["Player"]);
				SystemEvents.OnPreferenceOverridden();
			}
		}
		BackendEvents.OnCloudProfileLoaded(stored == null);
	}

	/// <summary>
	/// Stores the profile's private data on the server as the logged-in account's.
	/// </summary>
	public void PutProfile(IBackendProfile profile)
	{
		GameServerHost.PutProfile(Credentials.GetValnevexId(), profile.GetPrivateData().toJson());
	}

	private void OnApplicationPause(bool pause)
	{
		GameEvents.OnGamePaused(pause);
		if (pause)
		{
			SystemEvents.OnScheduleNotifications();
			Preference.TrySave(true);
		}
	}

	private void OnApplicationQuit()
	{
		Preference.TrySave(false);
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
