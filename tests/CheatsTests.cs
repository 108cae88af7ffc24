using System;
using TMPro;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class CheatsTests
{
	[Fact]
	public void ToggleButtonsSwitchTheirCheatAndItsLabel()
	{
		TestGame.Reset();
		TextMeshProUGUI[] labels = new TextMeshProUGUI[4];
		MenuCheats menu = Create(labels);
		menu.AlwaysBite();
		menu.CoinDoubler();
		// Labels refresh on the next frame, not at the button press.
		EngineHost.Frame();
		Assert.Equal(new[] { "Fish always bite: ON", "Fast progress: OFF", "Unlock everything: OFF", "Coin doubler: ON" }, Texts(labels));
		Assert.True(AutoSingleton<CheatsManager>.Instance.FishAlwaysBite.IsOn);

		menu.AlwaysBite();
		menu.FastProgress();
		menu.UnlockEverything();
		EngineHost.Frame();
		Assert.Equal(new[] { "Fish always bite: OFF", "Fast progress: ON", "Unlock everything: ON", "Coin doubler: ON" }, Texts(labels));
		// Unlocking everything moves the latest unlocked location to world2_1.
		Assert.Equal("world2_1", Player.Current.Progress.GetLatestLocationUnlocked().Id);
	}

	[Fact]
	public void LootAndGearButtonsGiveWhatTheyName()
	{
		TestGame.Reset();
		MenuCheats menu = Create(new TextMeshProUGUI[4]);
		menu.AddCoins();
		menu.AddCash();
		menu.AddCandies();
		menu.AddTrophies();
		menu.AddXP();
		// Pressed twice and 2000 XP expected, so each press gives 1000.
		menu.AddXP();
		PlayerLootProfile loot = Player.Current.Loot;
		Assert.Equal(new[] { 10000, 100, 100, 10, 2000 }, Array.ConvertAll(new[] { "lootCoin", "lootCash", "lootCandy", "lootTournamentMedal", "lootXP" }, loot.GetLootAmount));
		Assert.Equal(2000, Player.Current.Progress.GetXP());

		menu.MaxReelSpeed();
		// MaxReelSpeed upgrades only the reel. The rod stays as it was.
		Assert.True(Equipped(GearType.reel).IsFullyUpgraded());
		Assert.False(Equipped(GearType.rod).IsFullyUpgraded());
		menu.MaxAllAttributes();
		foreach (GearType type in new[] { GearType.rod, GearType.line, GearType.gloves })
		{
			Assert.True(Equipped(type).IsFullyUpgraded());
		}
		// Coins are still 10000 after the upgrades, so maxing gear costs nothing.
		Assert.Equal(10000, loot.GetLootAmount("lootCoin"));
	}

	[Fact]
	public void ListButtonsOpenTheirPopupsResetBountiesAndLoadTheirScene()
	{
		TestGame.Reset();
		TestGame.RegisterScenes();
		MenuCheats menu = Create(new TextMeshProUGUI[4]);
		menu.Missions();
		PopupCheatList missions = UnityEngine.Object.FindObjectOfType<PopupCheatList>();
		LocationConfig location = Databases.LocationDB.GetLocationConfig(Player.Current.Progress.GetLatestLocationId());
		Mission first = Player.Current.Progress.GetMissions(location)[0];
		// Item0 shows the name of the first mission of the latest location, and selecting index 0
		// claims that mission.
		Assert.Equal(first.GetName().ToString(), missions.transform.Find("Item0").GetComponent<TextMeshProUGUI>().text);
		missions.Select(0);
		Assert.True(first.IsClaimed);

		menu.Fish();
		// The mission list is still open, so the fish list is the one that is not it.
		PopupCheatList fish = Array.Find(UnityEngine.Object.FindObjectsOfType<PopupCheatList>(), (PopupCheatList p) => p != missions);
		// The fish list is expected to have 8 children.
		Assert.Equal(8, fish.transform.childCount);
		fish.Select(6);
		// Three popups are expected after choosing entry 6 of the fish list.
		Assert.Equal(3, AutoSingleton<PopupManager>.Instance.Count);

		Mission bounty = Player.Current.Bounties.GetCurrentBounties()[0];
		int count = Player.Current.Bounties.GetCurrentBounties().Count;
		menu.ResetBounties();
		Assert.False(Player.Current.Bounties.IsBounty(bounty));
		// The reset replaces the bounties but keeps their number.
		Assert.Equal(count, Player.Current.Bounties.GetCurrentBounties().Count);
		menu.Customizations();
		Assert.Contains(Player.Current.Gear.GetOwnedGear(), (Gear g) => g.GearId == "gearHatCowboy");
		menu.Close();
		EngineHost.Frame();
		// Close goes back to Menu on the next frame.
		Assert.Equal(new[] { "Menu" }, EngineHost.LoadedScenes);
		// The world2 aquarium scene must be registered before LoadMuseum("2") can load it.
		UiTests.RegisterAquarium("world2");
		menu = Create(new TextMeshProUGUI[4]);
		menu.LoadMuseum("2");
		EngineHost.Frame();
		Assert.Equal("Sweet Springs", GameObject.Find("Title").GetComponent<TextMeshProUGUI>().text);
	}

	/// <summary>
	/// Wires the labels into the menu's private fields by name. The array order matches Texts and
	/// the expected strings, and holds at most four.
	/// </summary>
	private static MenuCheats Create(TextMeshProUGUI[] labels)
	{
		MenuCheats menu = new GameObject("MenuCheats").AddComponent<MenuCheats>();
		string[] fields = { "_alwaysBiteLabel", "_fastProgressLabel", "_unlockEverythingLabel", "_coinDoublerLabel" };
		for (int i = 0; i < labels.Length; i++)
		{
			labels[i] = new GameObject(fields[i]).AddComponent<TextMeshProUGUI>();
			EngineHost.SetField(menu, fields[i], labels[i]);
		}
		return menu;
	}

	private static string[] Texts(TextMeshProUGUI[] labels)
	{
		return Array.ConvertAll(labels, (TextMeshProUGUI l) => l.text);
	}

	private static Gear Equipped(GearType type)
	{
		return Player.Current.Gear.GetEquippedByType(type);
	}
}
