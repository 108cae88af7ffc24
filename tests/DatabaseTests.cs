using System.Linq;
using Xunit;

[Collection("Game")]
public class DatabaseTests
{
	// A tab-separated table; '|' stands for the tab.
	private static string Table(params string[] rows)
	{
		return string.Join("\n", rows).Replace('|', '\t');
	}

	[Fact]
	public void GearRowsMapLegacyIdsWorldsPricesPowersAndUpgradeChains()
	{
		TestGame.Reset();
		GearDatabase db = new GearDatabase();
		// The row with an empty Id is dropped. Two rows share the legacy id old1.
		db.ParseConfig(Table(
			"Id|LegacyId|Type|Index|UpgradeCount|WorldId|LineTensionMax|CastDistance|PriceLootId|PriceAmount|PowerId|PowerValue",
			"|old0|rod|0|2",
			"rodA|old1|rod|0|2|2|10|0|lootCoin|0|powerPower|",
			"rodB|old1|rod|1|2",
			"rodC||rod|0|0"));

		GearConfig rodA = db.GetGearConfig("rodA");
		Assert.Equal(3, db.GetGearConfigs().Count());
		// old0 belongs only to the dropped row, so it resolves to an invalid config.
		Assert.False(db.GetGearConfig("old0").IsValid());
		// With a shared legacy id, the later row (rodB) wins.
		Assert.Equal("rodB", db.GetGearConfig("old1").Id);
		// WorldId 2 becomes "world2".
		Assert.Equal("world2", rodA.WorldId);
		// CastDistance 0 is not kept as an attribute; only LineTensionMax is.
		Assert.Equal(new[] { (int)FisherAttribute.LineTensionMax }, rodA.Attributes.Keys);
		// A price amount of 0 gives no price at all.
		Assert.Null(rodA.Price);
		// An empty PowerValue gives a scale of 1.
		Assert.Equal(1f, rodA.FixPowers[0].Scale);
		Assert.Equal("rodB", db.GetNextGearConfig(rodA).Id);
	}

	[Fact]
	public void GearPowersKeepOnlyKnownGearTypesAndOfferOnlyEnabledOnes()
	{
		TestGame.Reset();
		GearPowerDatabase db = new GearPowerDatabase();
		db.ParseConfig(Table(
			"Id|Type|GearTypes|MinValue|MaxValue|Enabled",
			"pA|cast|[\"gloves\",\"hook\"]|0|1|TRUE",
			"pB|speed||0|1|TRUE",
			"pC|xp|[\"gloves\"]|0|1|FALSE",
			"|cast|[\"gloves\"]|0|1|TRUE"));

		// "hook" is not kept as a gear type, while "gloves" is.
		Assert.Equal(new[] { GearType.gloves }, db.GetGearPowerConfig("pA").GearTypes);
		Assert.Empty(db.GetGearPowerConfig("pB").GearTypes);
		// The disabled pC is not offered, though its gear type matches.
		Assert.Equal(new[] { "pA" }, db.GetGearPowerConfigs(GearType.gloves).Select(p => p.Id));
	}

	[Fact]
	public void MissionsAreNumberedWithinEachLocationAndDisabledRowsSkipped()
	{
		TestGame.Reset();
		MissionDatabase db = new MissionDatabase();
		db.ParseConfig(Table(
			"Id|Enabled|Type|LocationId|Amount|Rarity",
			"m1|TRUE|catchFish|1_2|3|",
			"m2|TRUE|catchFish|1_1||",
			"m3|FALSE|catchFish|1_2||",
			"m4|TRUE|catchFishRarity|1_2||2",
			"m5|TRUE|catchFish|||",
			"m6|TRUE|catchFish|9_9||",
			"|TRUE|catchFish|1_2||"));

		Assert.Equal(new[] { "m1", "m4" }, db.GetLocationMissionConfigs(Databases.LocationDB.GetLocationConfig("world1_2")).Select(m => m.Id));
		// Indexes count within each location. m4 is 1 because the disabled m3 is skipped. m5 (no
		// location) and m6 (unknown location) are each 0.
		Assert.Equal(new[] { 0, 0, 1, 0, 0 }, new[] { "m1", "m2", "m4", "m5", "m6" }.Select(id => db.GetMissionConfig(id).Index));
		Assert.False(db.GetMissionConfig("m3").IsValid());
		// Rarity is read as an int, and an empty Rarity cell leaves the key out.
		Assert.Equal(2, db.GetMissionConfig("m4").Data["Rarity"]);
		Assert.False(db.GetMissionConfig("m1").Data.ContainsKey("Rarity"));
	}

	[Fact]
	public void TournamentTiersEndAtTheFirstEmptyTier()
	{
		TestGame.Reset();
		TournamentDatabase db = new TournamentDatabase();
		db.ParseConfig(Table(
			"Id|Enabled|Tier1|Tier2|Tier3|Tier4|Tier5|Tier6",
			"t1|TRUE|0.25|0.75",
			"t2|TRUE|0.2||0.8",
			"t3|FALSE|1",
			"t4|TRUE|0.1|0.1|0.1|0.1|0.1|0.5"));

		// Only the last of t1's two tiers is marked last.
		Assert.Equal(new[] { false, true }, db.GetTournamentConfig("t1").Tiers.Select(t => t.IsLastTier));
		// The empty Tier2 ends t2's list, so 0.8 is never read and the single tier is not marked
		// last.
		Assert.Equal(new[] { false }, db.GetTournamentConfig("t2").Tiers.Select(t => t.IsLastTier));
		Assert.False(db.GetTournamentConfig("t3").IsValid());
		// Six tier columns are filled, yet only five tiers are read.
		Assert.Equal(5, db.GetTournamentConfig("t4").Tiers.Count);
	}

	[Fact]
	public void OtherTablesSkipEmptyIdsAndFallBackOnUnknownNames()
	{
		TestGame.Reset();
		FishSpeciesDatabase species = new FishSpeciesDatabase();
		species.ParseConfig(Table("Id|Curiosity|FavFood", "sA|0.5|worm", "|1|insect"));
		// "worm" is not a known food, so FavFood falls back to none.
		Assert.Equal(FoodType.none, species.GetFishSpeciesConfig("sA").FavFood);
		Assert.False(species.GetFishSpeciesConfig("").IsValid());

		FishingCrewNameDatabase crews = new FishingCrewNameDatabase();
		crews.ParseConfig(Table("Name|Note", "|x", "Crew A|"));
		// The row with an empty name is skipped.
		Assert.Equal("Crew A", crews.GetRandomFishingCrewName());
		crews.ParseConfig("Name");
		// A header-only table replaces the earlier names and leaves only the fallback name.
		Assert.Equal("fishingcrewname", crews.GetRandomFishingCrewName());
	}
}
