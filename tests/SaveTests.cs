/*
 * Checks when the player is saved and which profile wins at login. Login signs in to the test
 * server and returns the player's id. SavedCoins reads the coin count back from the preferences
 * file. Pausing writes to both the file and the server profile and schedules a tournament-ended
 * notice. Quitting writes again. At login, a server profile ahead of the local one replaces it.
 */
using GameServer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SaveTests
{
	private const string Coin = LootDatabase.LOOT_COIN_ID;

	private static readonly EventContext Income = new EventContextIncome(EventContextAction.redeem);

	private static string Login()
	{
		AutoSingleton<BackendManager>.Instance.Login("Player", () => { });
		return AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId();
	}

	private static int SavedCoins()
	{
		Hashtable file = File.ReadAllText(Path.Combine(EngineHost.DataPath, "Preferences.json")).hashtableFromJson();
		// Parses the saved Player table, so this reads the file's value and not the live player's.
		return Player.FromPublicData((Hashtable)file["Player"]).Loot.GetLootAmount(Coin);
	}

	[Fact]
	public void PauseSchedulesTheTournamentNoticesAndSavesToFileAndServerAndQuitSaves()
	{
		Player player = TestGame.Reset();
		string id = Login();
		TournamentManager manager = AutoSingleton<TournamentManager>.Instance;
		EngineHost.Frame();
		Tournament daily = player.Tournaments.GetCurrentTournaments()["tournamentDaily"];
		daily.Enter();
		daily.Mode.OverwriteScore(1);
		player.Loot.AddLoot(Coin, 250, Income);
		// No frame passes, so this change comes after the last timed save.
		player.Loot.AddLoot(Coin, 10, Income);

		EngineHost.Pause(true);
		// Exactly one notice is scheduled, targeting the end of a tournament.
		GameNotification notice = Assert.Single(AutoSingleton<NotificationManager>.Instance.GetScheduledNotifications());
		Assert.Equal(LocationNotificationTarget.tournamentEnded, notice.Target);
		Assert.Equal(260, SavedCoins());
		// The server copy also holds all 260 coins.
		Assert.Equal(260, Player.FromJsonData(GameServerHost.GetProfile(id).hashtableFromJson()).Loot.GetLootAmount(Coin));

		player.Loot.AddLoot(Coin, 5, Income);
		EngineHost.Quit();
		// The 5 coins added after the pause are saved on quit, giving 265.
		Assert.Equal(265, SavedCoins());
	}

	[Fact]
	public void AServerProfileAheadOfTheLocalOneReplacesItAtLoginAndOneBehindDoesNot()
	{
		Player player = TestGame.Reset();
		List<bool> loaded = new List<bool>();
		int changed = 0;
		Action<bool> onLoaded = (bool isNew) => loaded.Add(isNew);
		Action onChanged = () => changed++;
		BackendEvents.CloudProfileLoadedEvent += onLoaded;
		GameEvents.CurrentPlayerChangedEvent += onChanged;
		try
		{
			Login();
			player.Loot.AddLoot(Coin, 250, Income);
			// Saving, then clearing local data and overriding, leaves the server profile ahead of
			// an empty local one.
			Preference.TrySave(false);
			Preference.Data().Clear();
			SystemEvents.OnPreferenceOverridden();

			Login();
			// After this login, changed reaches 2 and the player object held since Reset shows the
			// 250 coins again.
			Assert.Equal(2, changed);
			Assert.Equal(250, player.Loot.GetLootAmount(Coin));

			player.Loot.AddLoot(Coin, 10, Income);
			// Now the local profile is 10 coins ahead, so login keeps it: no further change and
			// 260 coins.
			Login();
			Assert.Equal(2, changed);
			Assert.Equal(260, player.Loot.GetLootAmount(Coin));
			// Only the first cloud profile load reports true.
			Assert.Equal(new[] { true, false, false }, loaded);
		}
		finally
		{
			BackendEvents.CloudProfileLoadedEvent -= onLoaded;
			GameEvents.CurrentPlayerChangedEvent -= onChanged;
		}
	}
}
