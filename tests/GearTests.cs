/*
 * Checks gear built by the factory: its description, charges used and refunded, repairs, upgrades,
 * prices, JSON saving and loading, and how powers change attributes and fish value and XP. Powers
 * are passed as id and scale pairs, and a test reel config is built in code with no fixed powers.
 * Line tension is read through the gear's own attribute context, so the session and its world
 * affect the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class GearTests
{
	private static GearConfig Config(string id)
	{
		return Databases.GearDB.GetGearConfig(id);
	}

	private static List<GearPowerFactoryData> Powers(params object[] idsAndScales)
	{
		List<GearPowerFactoryData> powers = new List<GearPowerFactoryData>();
		// Ids and scales alternate. Scales must be passed as float literals, since unboxing a
		// double to float throws.
		for (int i = 0; i < idsAndScales.Length; i += 2)
		{
			powers.Add(new GearPowerFactoryData((string)idsAndScales[i], (float)idsAndScales[i + 1]));
		}
		return powers;
	}

	private static Gear Reel(bool repairable, string lootId, int price, int charge, int durability)
	{
		// Durability and price come from the arguments, and the given charge is passed as is, even
		// below zero.
		return GearFactory.CreateGear(new GearConfig { Id = "gearTestReel", Type = GearType.reel, Repairable = repairable, Durability = durability, Price = new Price(lootId, price), FixPowers = new List<GearPowerFactoryData>() }, null, 0, charge);
	}

	private static float Tension(Gear gear)
	{
		return gear.GetAttribute(GearPowerContext.GetAttributeContext(gear, FisherAttribute.LineTensionMax));
	}

	private static Hashtable Saved(Gear gear)
	{
		// The gear goes through JSON text and back, as a save and load would.
		return gear.ToJsonData().toJson().hashtableFromJson();
	}

	[Fact]
	public void FactoryGivesTheConfigsFixedPowerAndTheAskedAndRandomOnes()
	{
		TestGame.Reset();
		Gear rod = GearFactory.CreateGear(Config("gearRod2"), Powers("powerPower", 0.5f), 1);

		string[] lines = rod.GetDescription().ToString().Split('\n');
		Assert.Equal("A stronger rod, at its best in Lakeside.", lines[0]);
		// rod2's 15 raised by 10% from powerPower at 0.5 gives 16.5.
		Assert.Equal("<sprite name=\"attributeLineTensionMax\"> Line tension: 16.5 (+6.5; 15 before powers)", lines[1]);
		Assert.Equal("Line tension bonus in its world: 0.15", lines[2]);
		Assert.Equal("+10% line tension", lines[3]);
		// The fifth line is the random power, whose kind and percent vary.
		Assert.Matches(@"^\+\d+% (line tension|fish value|fish XP)$", lines[4]);
	}

	[Fact]
	public void BaitIsConsumedAndRefundedWithinItsQuantity()
	{
		TestGame.Reset();
		List<int> consumed = new List<int>();
		Action<Gear, int> onConsumed = (gear, charge) => consumed.Add(charge);
		GameEvents.GearConsumedEvent += onConsumed;
		Gear bait = GearFactory.CreateGear("gearBaitWorld0Basic", 2, "any");
		try
		{
			// A charge of 2 counts down to 0, raising the event with 1 and then 0, and a third use
			// fails.
			Assert.True(bait.Consume() && bait.Consume());
			Assert.False(bait.Consume());
		}
		finally
		{
			GameEvents.GearConsumedEvent -= onConsumed;
		}
		Assert.Equal(new[] { 1, 0 }, consumed);
		Assert.Equal("gearBaitWorld0Basic", bait.UID);
		// A refund adds one charge back, and from a charge of int.MaxValue it is held at 99.
		bait.Refund();
		Assert.Equal(1, bait.Charge);
		Gear full = GearFactory.CreateGear("gearBaitWorld0Basic", int.MaxValue, null);
		full.Refund();
		Assert.Equal(99, full.Charge);
		Gear rod = GearFactory.CreateGear("gearRod1", 0, null);
		// A rod with 0 charges still consumes and stays usable.
		Assert.True(rod.Consume() && rod.IsUsable());
	}

	[Fact]
	public void RepairStopsAtDurabilityAndUpgradesAtTheirCount()
	{
		TestGame.Reset();
		Gear reel = Reel(true, "lootCoin", 1000, -3, 10);
		// From -3, a repair of 7 gives 7, not 4, and a further 5 stops at the durability of 10.
		reel.Repair(7);
		Assert.Equal(7, reel.Charge);
		reel.Repair(5);
		Assert.Equal(10, reel.Charge);

		Gear rod = GearFactory.CreateGear("gearRod1", 0, null);
		for (int i = 0; i < 4; i++)
		{
			// The fourth upgrade leaves the level at 3, where rod1's base tension is 16.
			rod.Upgrade(new Price("lootCoin", 100));
		}
		Assert.Equal(3, rod.UpgradeLevel);
		Assert.Equal(16f, rod.GetBaseAttribute(FisherAttribute.LineTensionMax));
	}

	[Fact]
	public void RepairSellAndRefillPricesFollowChargeAndLoot()
	{
		TestGame.Reset();
		Gear reel = Reel(true, "lootCoin", 1000, 7, 10);
		// A reel at 7 of 10 charges priced 1000 costs 90 to repair and sells for 310.
		Assert.Equal(90, reel.GetRepairPrice().Amount);
		Assert.Equal(310, reel.GetSellInventory().Amount);
		Assert.Equal(100, Reel(false, "lootCoin", 1000, 1, 4).GetSellInventory().Amount);
		Assert.Equal(10, Reel(false, "lootCoin", 1000, 0, 4).GetSellInventory().Amount);
		// Gear priced in another loot still sells for coins.
		Inventory candy = Reel(false, "lootCandyChristmas", 500, 2, 4).GetSellInventory();
		Assert.Equal("lootCoin", candy.LootId);
		Assert.Equal(100, candy.Amount);
		Assert.Equal(200, GearFactory.CreateGear("gearRod2", 0, null).GetSellInventory().Amount);

		Gear bait = GearFactory.CreateGear("gearBaitWorld0Basic", 90, null);
		Assert.Equal(180, bait.GetSellInventory().Amount);
		// Refilling 9 on a bait at 90 costs 45, while 10 would pass the cap of 99 and is priced at
		// 0.
		Assert.Equal(45, bait.GetRefillPrice(9).Amount);
		Assert.Equal(0, bait.GetRefillPrice(10).Amount);
	}

	[Fact]
	public void SavedGearComesBackWithItsLevelAndExtraPowers()
	{
		TestGame.Reset();
		Gear rod = GearFactory.CreateGear(Config("gearRod2"), Powers("powerPower", 0.5f), 0);
		rod.Upgrade(new Price("lootCoin", 200));
		Player.Current.Gear.GetOwnedGear().Add(rod);
		Player.Current.Gear.Equip(rod);
		// Saving and then overriding preferences reloads the player, so the equipped rod is read
		// back from storage.
		Preference.TrySave(false);
		SystemEvents.OnPreferenceOverridden();

		Gear loaded = Player.Current.Gear.GetEquippedByType(GearType.rod);
		Assert.Equal(rod.UID, loaded.UID);
		Assert.Equal(1, loaded.UpgradeLevel);
		Assert.Equal(rod.GetDescription().ToString(), loaded.GetDescription().ToString());
	}

	[Fact]
	public void ASavedPowerThatTheTableLacksIsDroppedOnLoad()
	{
		TestGame.Reset();
		Hashtable saved = Saved(GearFactory.CreateGear(Config("gearRod1"), Powers("powerPower", 0.5f), 0));
		((Hashtable)((ArrayList)saved["Powers"])[0])["Id"] = "powerGone";
		// The power's id was swapped above for one the table lacks.
		Gear loaded = Gear.FromJsonData(saved);
		Assert.Empty((ArrayList)Saved(loaded)["Powers"]);
		// Without the power, the loaded rod describes itself as a plain gearRod1.
		Assert.Equal(GearFactory.CreateGear("gearRod1", 0, null).GetDescription().ToString(), loaded.GetDescription().ToString());
	}

	[Fact]
	public void LegacyIdsLoadAsTheirCurrentGearAndBaitDropsItsPowers()
	{
		TestGame.Reset();
		try
		{
			// The table text is patched to give gearRod2 the legacy id rodCarbon. The databases
			// are reloaded in finally so later tests see the real table.
			Databases.GearDB.ParseConfig(Resources.Load<TextAsset>("Gear").text.Replace("gearRod2\t\t", "gearRod2\trodCarbon\t"));
			Hashtable saved = Saved(GearFactory.CreateGear(Config("gearRod2"), Powers("powerPower", 0.5f), 0));
			saved["Id"] = "rodCarbon";
			Gear loaded = Gear.FromJsonData(saved);
			Assert.Equal("gearRod2", Saved(loaded)["Id"]);
			// The legacy id loads as gearRod2 and keeps its power, hence 16.5.
			Assert.Equal(16.5f, Tension(loaded), 4);
		}
		finally
		{
			Databases.Load();
		}
		Hashtable bait = Saved(GearFactory.CreateGear(Config("gearBaitWorld0Basic"), Powers("powerValue", 0.5f), 0, 10));
		// Bait drops its saved powers on load, and without a saved capacity its charge comes back
		// as 99.
		Assert.Empty((ArrayList)Saved(Gear.FromJsonData(bait))["Powers"]);
		bait.Remove("Capacity");
		Assert.Equal(99, Gear.FromJsonData(bait).Charge);
	}

	[Fact]
	public void PowersMultiplyTheirAttributeAndAddToFishValueAndXP()
	{
		TestGame.Reset();
		Gear rod = GearFactory.CreateGear(Config("gearRod1"), Powers("powerPower", 0.5f, "powerSpeed", 1f, "powerValue", 1f, "powerXp", 0f), 0);
		FishProfile fish = FishFactory.CreateFishProfile(Databases.FishDB.GetFishConfig("fishPike"), 1.2f);

		// rod1's 10 with 10% more gives 11. The speed power at scale 1 turns 2 into 2.3, the value
		// power at 1 gives 1.1, and the XP power at 0 still gives 1.05.
		Assert.Equal(11f, Tension(rod), 4);
		Assert.Equal(2.3f, rod.GetAttribute(GearPowerContext.GetAttributeContext(rod, FisherAttribute.ReelSpeed), 2f), 4);
		Assert.Equal(1.1f, rod.ApplyPowers(GearPowerContext.GetFishValueContext(fish), 1f), 4);
		Assert.Equal(1.05f, rod.ApplyPowers(GearPowerContext.GetFishXPContext(fish), 1f), 4);
	}

	[Fact]
	public void WorldPowerCountsOnlyInASessionInItsSavedWorld()
	{
		TestGame.Reset();
		Gear rod2 = GearFactory.CreateGear(Config("gearRod2"), null, 0);
		Hashtable saved = Saved(GearFactory.CreateGear(Config("gearRod1"), Powers("powerWorld", 0.5f), 0));
		((Hashtable)((ArrayList)saved["Powers"])[0])["WorldId"] = "world2";
		Gear rod1 = Gear.FromJsonData(saved);
		// Outside a session rod2 keeps its plain 15.
		Assert.Equal(15f, Tension(rod2));

		TestGame.StartSession(TestGame.Params("fishPerch"));
		// In the default session rod2 gains its world bonus of 0.15, 15 × 1.15 = 17.25, while
		// rod1, whose power was saved for world2, stays at 10.
		Assert.Equal(17.25f, Tension(rod2), 4);
		Assert.Equal(10f, Tension(rod1));
		// The scene for world2_1 is registered so a session can start there.
		EngineHost.RegisterScene("world2_1", () => new GameObject("world2_1").AddComponent<GameplayLocation>());
		TestGame.StartSession(new GameParams(Databases.LocationDB.GetLocationConfig("world2_1")));
		Assert.Equal(15f, Tension(rod2));
		// In world2 the roles swap: rod2 is back at 15 and rod1's power gives 10 × 1.15 = 11.5.
		Assert.Equal(11.5f, Tension(rod1), 4);
		// Loading a progress record that names world2_1 as the latest special location changes
		// neither value.
		Preference.SetHashtable("Player", new Hashtable { { "Progress", new Hashtable { { "IsSpecialShown", true }, { "LatestSpecialLocationId", "world2_1" } } } });
		SystemEvents.OnPreferenceOverridden();
		Assert.Equal(15f, Tension(rod2));
		Assert.Equal(11.5f, Tension(rod1), 4);
	}
}
