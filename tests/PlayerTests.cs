/*
 * Checks the Player object. It covers four things: each section saved to the preferences file
 * reloads through a preference override; inventory changes trigger a save at most once per save
 * timer; players compare by collected totals; and the boot flow shows a set of popups. Saved state
 * is read straight from Preferences.json under EngineHost.DataPath, so the tests see what was
 * actually written to disk. The boot tests register TestGame's scenes and run three frames of
 * loading.
 */
using System;
using System.Collections;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class PlayerTests
{
	private const string Coin = LootDatabase.LOOT_COIN_ID;

	// A little more than the 30 s save timer of the key-value table.
	private const int FramesPastSaveTimer = 1510;

	/// <summary>
	/// The income context used for every loot change in these tests.
	/// </summary>
	private static readonly EventContext Income = new EventContextIncome(EventContextAction.redeem);

	[Fact]
	public void SectionsSavedBeforePreferenceSaveLoadBackWhenPreferencesAreOverridden()
	{
		Player player = TestGame.Reset();
		player.Loot.AddLoot(Coin, 250, Income);
		Gear rod = GearFactory.CreateGear("gearRod2", int.MaxValue, null);
		player.Gear.GetOwnedGear().Add(rod);
		GearType changed = GearType.hat;
		Action<GearType> onChanged = (GearType type) => changed = type;
		// Records which gear type's visuals changed. The handler is removed in finally so it
		// cannot fire in later tests.
		GameEvents.GearVisualsChangedEvent += onChanged;
		try
		{
			player.Gear.Equip(rod);
		}
		finally
		{
			GameEvents.GearVisualsChangedEvent -= onChanged;
		}
		// Adding and then removing the crew daily moves it to the past tournaments, as asserted
		// below.
		player.Tournaments.AddCurrentTournament(TournamentFactory.Create(Databases.TournamentDB.GetTournamentConfig("tournamentDaily")));
		player.Tournaments.AddCurrentTournament(TournamentFactory.Create(Databases.TournamentDB.GetTournamentConfig("tournamentCrewDaily")));
		player.Tournaments.RemoveCurrentTournament("tournamentCrewDaily");
		// Medals awarded in the same month add up. The two awards in the first month give 3, the
		// later month gives 4, and an earlier month gives 0.
		player.Tournaments.AddMedals(new DateTime(2024, 3, 5), 2);
		player.Tournaments.AddMedals(new DateTime(2024, 3, 28), 1);
		player.Tournaments.AddMedals(new DateTime(2024, 4, 1), 4);
		player.GameUpdate.GameVersionSeen.Add("3.0");

		Preference.TrySave(false);
		// The file is read from disk, the in-memory data is cleared, and only the Player table is
		// put back. Everything asserted below must therefore have come through the file.
		Hashtable file = File.ReadAllText(Path.Combine(EngineHost.DataPath, "Preferences.json")).hashtableFromJson();
		Preference.Data().Clear();
		Preference.SetHashtable("Player", (Hashtable)file["Player"]);
		SystemEvents.OnPreferenceOverridden();

		Assert.Equal(GearType.rod, changed);
		// The saved Player table holds 18 keys.
		Assert.Equal(18, ((Hashtable)file["Player"]).Count);
		player = Player.Current;
		Assert.Equal(250, player.Loot.GetLootAmount(Coin));
		Assert.Equal(rod.UID, player.Gear.GetEquippedByType(GearType.rod).UID);
		Assert.Equal(new[] { "tournamentDaily" }, player.Tournaments.GetCurrentTournaments().Keys);
		Assert.Equal("tournamentCrewDaily", Assert.Single(player.Tournaments.GetPastTournaments()).Config.Id);
		Assert.Equal(3, player.Tournaments.GetMedalCount(new DateTime(2024, 3, 1)));
		Assert.Equal(4, player.Tournaments.GetMedalCount(new DateTime(2024, 4, 30)));
		Assert.Equal(0, player.Tournaments.GetMedalCount(new DateTime(2024, 2, 1)));
		Assert.Contains("3.0", player.GameUpdate.GameVersionSeen);
		// The coins added also count toward the coins-collected stat.
		Assert.Equal(250, player.Stats.GetGeneralStat(StatsType.lootCoinsCollected));
	}

	[Fact]
	public void InventoryChangesSaveAtMostOncePerSaveTimer()
	{
		Player player = TestGame.Reset();
		// Running past the timer first lets the next change save at once.
		EngineHost.Frames(FramesPastSaveTimer);

		player.Loot.AddLoot(Coin, 10, Income);
		// The first 10 coins are saved immediately. The next 5, added within the same timer, are
		// not, so the file still holds 10. After the timer, the next add saves 10 + 5 + 1 = 16.
		Assert.Equal(10, SavedCoins());
		player.Loot.AddLoot(Coin, 5, Income);
		Assert.Equal(10, SavedCoins());
		EngineHost.Frames(FramesPastSaveTimer);
		player.Loot.AddLoot(Coin, 1, Income);
		Assert.Equal(16, SavedCoins());
	}

	private static int SavedCoins()
	{
		Hashtable file = File.ReadAllText(Path.Combine(EngineHost.DataPath, "Preferences.json")).hashtableFromJson();
		Hashtable loot = (Hashtable)((Hashtable)file["Player"])["Loot"];
		// Reads the coin count from the Loot table of the saved Player.
		return JsonUtil.ExtractInt(loot, Coin);
	}

	[Fact]
	public void PlayersCompareByXpThenCoinsThenCash()
	{
		Player player = TestGame.Reset();
		player.Loot.AddLoot(LootDatabase.LOOT_XP_ID, 10, Income);
		player.Loot.AddLoot(Coin, 20, Income);
		player.Loot.AddLoot(LootDatabase.LOOT_CASH_ID, 30, Income);
		// Spending the 20 coins empties the balance, yet the comparisons below still treat coins
		// as 20, so they use collected totals.
		PurchaseHelper.TryExpense(new Price(Coin, 20), null, null, Income);

		// XP decides first: 10 beats 9 despite 99 coins and cash. Coins decide next and cash last,
		// and equal totals compare as 0.
		Assert.True(player.CompareTo(Other(9, 99, 99)) > 0);
		Assert.True(player.CompareTo(Other(11, 0, 0)) < 0);
		Assert.True(player.CompareTo(Other(10, 19, 99)) > 0);
		Assert.True(player.CompareTo(Other(10, 20, 31)) < 0);
		Assert.Equal(0, player.CompareTo(Other(10, 20, 30)));
	}

	private static Player Other(long xp, long coins, long cash)
	{
		// Only the Stats table is supplied, holding the three collected totals.
		Hashtable stats = new Hashtable { { "lootXPCollected", xp }, { "lootCoinsCollected", coins }, { "lootCashCollected", cash } };
		return Player.FromPublicData(new Hashtable { { "Stats", stats } });
	}

	/// <summary>
	/// The crew daily's check-in popup comes first: checking in opens the crew page, then the update
	/// popup shows, and its button pays the reward.
	/// </summary>
	[Fact]
	public void GameUpdatePopupShownOnceAndItsRewardGivenOnConfirm()
	{
		Player player = TestGame.Reset();
		player.Loot.AddLoot(LootDatabase.LOOT_XP_ID, 10, Income);
		Boot();

		// Boot leaves two popups queued for a player with XP.
		Assert.Equal(2, AutoSingleton<PopupManager>.Instance.Count);
		TestGame.Click("CheckIn");
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MenuFishingCrew>());
		Assert.Equal("What's new in 3.0", GameObject.Find("PopupMessage").GetComponentsInChildren<TextMeshProUGUI>()[0].text);
		// The reward is paid only when the popup's button is clicked.
		Assert.Equal(0, player.Loot.GetLootAmount(Coin));
		TestGame.Click("Button");
		Assert.Equal(500, player.Loot.GetLootAmount(Coin));

		// Loading the menu again shows no popup and pays nothing more.
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMenu(LoadConfigMenu.NextMenuPage.world));
		EngineHost.Frames(3);
		Assert.Equal(0, AutoSingleton<PopupManager>.Instance.Count);
		Assert.Equal(500, player.Loot.GetLootAmount(Coin));
	}

	[Fact]
	public void NewPlayerGetsNoGameUpdatePopup()
	{
		Player player = TestGame.Reset();
		Boot();

		// A player with no XP gets only the special event tournament popup. The version is still
		// recorded as seen.
		Assert.Equal(1, AutoSingleton<PopupManager>.Instance.Count);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<PopupSpecialEventTournament>());
		Assert.Contains("3.0", player.GameUpdate.GameVersionSeen);
	}

	private static void Boot()
	{
		// Loads the Boot scene and runs three frames, after which Menu must be the only loaded
		// scene.
		TestGame.RegisterScenes();
		SceneManager.LoadScene("Boot");
		EngineHost.Frames(3);
		Assert.Equal(new[] { "Menu" }, EngineHost.LoadedScenes);
	}
}
