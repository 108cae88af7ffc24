using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class CatchTests
{
	/// <summary>
	/// A session with a perch of each rating, each hooked and landed by the fisher in that order (a
	/// zap frees the hook that still holds the fish landed before).
	/// </summary>
	private static FishProfile[] LandPerches(params Rating[] ratings)
	{
		GameParams gameParams = TestGame.Params();
		// One perch for each rating. Duplicate ratings work, because each landed perch is removed
		// from the list.
		Array.ForEach(ratings, (Rating r) => gameParams.AddFish(Databases.FishDB.GetFishConfig("fishPerch"), r));
		TestGame.StartSession(gameParams);
		FisherEntity fisher = Object.FindObjectOfType<FisherEntity>();
		HookEntity hook = Object.FindObjectOfType<HookEntity>();
		List<FishEntity> fish = new List<FishEntity>(Object.FindObjectsOfType<FishEntity>());
		// The hook is shot once, straight up. Every perch in the loop bites that same shot hook.
		Message.Send(new MessageHookShot(fisher, hook, new Vector2(0f, 1f)));
		FishProfile[] landed = new FishProfile[ratings.Length];
		for (int i = 0; i < ratings.Length; i++)
		{
			// Find gives null when no perch has this rating, and the next call then throws.
			FishEntity perch = fish.Find((FishEntity f) => f.Profile.GetRating() == ratings[i]);
			fish.Remove(perch);
			hook.Zap();
			perch.SetTarget(hook);
			perch.SM.ChangeState(FishStateAttack.Instance);
			Message.Send(new MessageEntityCollision(hook, perch));
			// Checks that the collision really hooked the perch before it is landed.
			Assert.Same(perch, hook.GetHookedEntity());
			Message.Send(new MessageCatchedEntity(fisher, perch));
			landed[i] = perch.Profile;
		}
		return landed;
	}

	[Fact]
	public void ALandedFishTakesTheGearBonusesGivesItsXPAndTheBookKeepsTheBest()
	{
		TestGame.Reset();
		Gear reel = GearFactory.CreateGear(Databases.GearDB.GetGearConfig("gearReel1"), new List<GearPowerFactoryData> { new GearPowerFactoryData("powerValue", 1f), new GearPowerFactoryData("powerXp", 0f) }, 0);
		Player.Current.Gear.Equip(reel);
		// Perches of ratings B, A and D are landed in that order.
		FishProfile[] fish = LandPerches(Rating.B, Rating.A, Rating.D);

		FishProfile a = fish[1];
		// With powerValue 1 the reel scales the price by 1.1, on a base of 10 times
		// ScaleFactor^1.5. For ScaleFactor 2 that is 10·1.1·2.83 = 31.1, so 31.
		Assert.Equal(Mathf.RoundToInt(10 * 1.1f * Mathf.Pow(a.ScaleFactor, 1.5f)), a.GetSellingPrice().Amount);
		// XP has a factor of 1.05 even though powerXp is 0. For ScaleFactor 2 that is 21.
		Assert.Equal(Mathf.RoundToInt(10 * 1.05f * a.ScaleFactor), a.GetXP());
		int xp = 0;
		Array.ForEach(fish, (FishProfile f) => xp += f.GetXP());
		Assert.Equal(xp, Player.Current.Progress.GetXP());
		// The book keeps the A perch, not the B landed before it or the D landed after it.
		Assert.Same(a, Player.Current.FishBook.GetFishProfile("fishPerch"));
		// Three landings are expected to leave three popups open.
		Assert.Equal(3, AutoSingleton<PopupManager>.Instance.Count);
	}

	[Fact]
	public void EachChoicePaysOrKeepsTheFishAndTheKeptFishComeBackFromTheSave()
	{
		TestGame.Reset();
		List<string> raised = new List<string>();
		List<int> paid = new List<int>();
		Action<FishProfile> sold = (FishProfile f) => raised.Add("sold " + f.GetRating());
		Action<FishProfile> museum = (FishProfile f) => raised.Add("museum " + f.GetRating());
		Action<FishProfile, AquariumProfile> aquarium = (FishProfile f, AquariumProfile a) => raised.Add("aquarium " + f.GetRating() + " " + a.Id);
		Action<Inventory, int, EventContext> loot = (Inventory i, int d, EventContext c) => paid.Add(d);
		GameEvents.FishSoldEvent += sold;
		GameEvents.FishSentToMuseumEvent += museum;
		GameEvents.FishAddedToAquariumEvent += aquarium;
		FishProfile[] fish;
		CheatCoinDoubler doubler = AutoSingleton<CheatsManager>.Instance.CoinDoubler;
		try
		{
			fish = LandPerches(Rating.D, Rating.C, Rating.B, Rating.A);
			// Subscribed only after landing, so XP loot from the catches is not recorded. Only the
			// payouts from the choices are.
			GameEvents.InventoryChangedEvent += loot;
			// Each click acts on the oldest landed fish still waiting, which gives the D, C, B, A
			// order in the expected events.
			TestGame.Click("Sell");
			TestGame.Click("Aquarium");
			// Turned on only for the last two choices, so only the museum and the last sale are
			// doubled.
			doubler.ToggleIt();
			TestGame.Click("Museum");
			TestGame.Click("Sell");
		}
		finally
		{
			GameEvents.FishSoldEvent -= sold;
			GameEvents.FishSentToMuseumEvent -= museum;
			GameEvents.FishAddedToAquariumEvent -= aquarium;
			GameEvents.InventoryChangedEvent -= loot;
			// Turned off so the doubler does not leak into later tests of the collection.
			if (doubler.IsOn)
			{
				doubler.ToggleIt();
			}
		}
		Assert.Equal(new[] { "sold D", "aquarium C txt_aquarium", "museum B", "sold A" }, raised);
		int d = fish[0].GetSellingPrice().Amount, b = fish[2].GetMuseumSellingPrice().Amount, a = fish[3].GetSellingPrice().Amount;
		// The aquarium choice pays nothing, so only three payments are expected.
		Assert.Equal(new[] { d, 2 * b, 2 * a }, paid);
		Assert.Equal(d + 2 * (b + a), Player.Current.Loot.GetLootAmount("lootCoin"));
		List<Mission> missions = Player.Current.Progress.GetMissions(Databases.LocationDB.GetLocationConfig("world1_1"));
		// The coin mission counts the amounts before doubling. For example, d=10, b=20, a=30 shows
		// "60/500", while the coin total is 10 + 2·50 = 110.
		Assert.Equal(new[] { d + b + a + "/500", "1/2" }, missions.GetRange(6, 2).ConvertAll((Mission m) => m.GetProgressDescription().ToString()));
		Assert.Equal(0, AutoSingleton<PopupManager>.Instance.Count);

		Preference.TrySave(false);
		// The data is round-tripped through JSON and reloaded, so the kept fish must come back
		// from the save alone.
		Preference.SetHashtable("Player", (Hashtable)Preference.Data().toJson().hashtableFromJson()["Player"]);
		SystemEvents.OnPreferenceOverridden();
		// Compared to 4 decimals, since ScaleFactor goes through JSON text.
		Assert.Equal(fish[1].ScaleFactor, Player.Current.Aquarium.GetAquarium().Fish[0].ScaleFactor, 4);
		Assert.Equal(fish[2].ScaleFactor, Player.Current.Museums.GetMuseum("world1").Fish[0].ScaleFactor, 4);
		Assert.Single(Player.Current.Aquarium.GetAquarium().Fish);
		Assert.Single(Player.Current.Museums.GetMuseum("world1").Fish);
	}
}
