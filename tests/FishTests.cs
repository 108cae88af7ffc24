/*
 * Checks the fish factory, fish profiles and the fish a location offers. Profiles are rolled for a
 * rating or built from a scale factor, then priced, given bonuses, sorted and round-tripped
 * through JSON text. GameParams picks fish by rarity or rating and derives the time of day and a
 * time offset from the fish it holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Game")]
public class FishTests
{
	private static FishConfig Fish(string id)
	{
		return Databases.FishDB.GetFishConfig(id);
	}

	private static GameParams At(string locationId, params string[] fishIds)
	{
		// The location config comes from the databases loaded once for the collection, and the
		// named fish are added in the given order.
		GameParams gameParams = new GameParams(Databases.LocationDB.GetLocationConfig(locationId));
		foreach (string id in fishIds)
		{
			gameParams.AddFish(Fish(id));
		}
		return gameParams;
	}

	[Fact]
	public void FactoryRollsAFishOfTheAskedRatingWithItsPriceAndXP()
	{
		TestGame.Reset();
		FishProfile pike = FishFactory.CreateFish(Fish("fishPike"), Rating.A).Profile;

		Assert.Equal(Rating.A, pike.GetRating());
		// A pike rated A sells for 70 to 85, gives 56 to 63 XP and lives 179 to 240 seconds.
		Assert.InRange(pike.GetSellingPrice().Amount, 70, 85);
		Assert.InRange(pike.GetXP(), 56, 63);
		Assert.InRange(pike.Lifetime.GetRemainingTime(), 179f, 240f);
	}

	[Fact]
	public void EachRatingOwnsItsBandOfScaleAndRandomRatingsFavourTheLowOnes()
	{
		TestGame.Reset();
		foreach (Rating rating in new[] { Rating.D, Rating.C, Rating.B, Rating.A, Rating.S })
		{
			for (int i = 0; i < 50; i++)
			{
				FishProfile fish = FishFactory.CreateRandomizedFishProfile(Fish("fishPerch"), rating, 10f);
				// Rating index n owns scales from 1 + n/5 to 1 + (n+1)/5, so index 2, for example,
				// spans 1.4 to 1.6.
				Assert.InRange(fish.ScaleFactor, 1f + (int)rating / 5f, 1f + ((int)rating + 1) / 5f);
				Assert.Equal(rating, fish.GetRating());
			}
		}
		int[] counts = new int[5];
		for (int i = 0; i < 500; i++)
		{
			// Rating.None lets the factory choose the rating. Over 500 rolls, each index from 0 to
			// 3 comes out more often than the one above it.
			counts[(int)FishFactory.CreateRandomizedFishProfile(Fish("fishPerch"), Rating.None, 0f).GetRating()]++;
		}
		Assert.True(counts[0] > counts[1] && counts[1] > counts[2] && counts[2] > counts[3]);
	}

	[Fact]
	public void BonusesRaiseTheSellingPriceAndXPAndProfilesSortByRating()
	{
		TestGame.Reset();
		FishProfile pike = FishFactory.CreateFishProfile(Fish("fishPike"), 1.44f);
		// A pike at scale 1.44 sells for 60. A value bonus of 0.5 lifts that to 91 with a maximum
		// of 181, and an XP bonus of 0.25 gives 63 XP.
		Assert.Equal(60, pike.GetSellingPrice().Amount);
		pike.BonusValue = 0.5f;
		pike.BonusXP = 0.25f;
		Assert.Equal(91, pike.GetSellingPrice().Amount);
		Assert.Equal(181, pike.GetMaxSellingPrice().Amount);
		Assert.Equal(63, pike.GetXP());

		List<FishProfile> fish = new[] { 1.9f, 1.1f, 1.5f, 1.45f }.Select(s => FishFactory.CreateFishProfile(Fish("fishPike"), s)).ToList();
		// Profiles sort by scale, so 1.45 comes before 1.5.
		fish.Sort();
		Assert.Equal(new[] { 1.1f, 1.45f, 1.5f, 1.9f }, fish.Select(f => f.ScaleFactor));
	}

	[Fact]
	public void ProfileComesBackFromItsSavedText()
	{
		TestGame.Reset();
		FishProfile fish = FishFactory.CreateRandomizedFishProfile(Fish("fishCarp"), Rating.B, 200f);
		fish.BonusValue = 0.25f;
		FishProfile loaded = FishProfile.FromJsonData(fish.ToJsonData().toJson().hashtableFromJson());
		Assert.Equal(fish.ScaleFactor, loaded.ScaleFactor);
		// The bonus survives the round trip, and the lifetime comes back within two seconds of the
		// 200 saved.
		Assert.Equal(0.25f, loaded.BonusValue);
		Assert.InRange(loaded.Lifetime.GetRemainingTime(), 198f, 200f);

		FishProfile tooLong = FishProfile.FromJsonData(FishFactory.CreateRandomizedFishProfile(Fish("fishCarp"), Rating.B, 1000f).ToJsonData());
		// A saved lifetime of 1000 loads with none left, and a record holding only an Id loads as
		// rating D with no lifetime.
		Assert.Equal(0f, tooLong.Lifetime.GetRemainingTime());
		FishProfile bare = FishProfile.FromJsonData(new Hashtable { { "Id", "fishCarp" } });
		Assert.Equal(Rating.D, bare.GetRating());
		Assert.Equal(0f, bare.Lifetime.GetRemainingTime());
	}

	[Fact]
	public void FishArePickedFromTheLocationByRatingAndByRarity()
	{
		TestGame.Reset();
		GameParams gameParams = At("world1_1");
		// Rare and epic add one fish each, and Rarity.None adds nothing.
		gameParams.AddFish(Rarity.Rare);
		gameParams.AddFish(Rarity.Epic);
		gameParams.AddFish(Rarity.None);
		Assert.Equal(new[] { "fishPike", "fishSnowCrab" }, gameParams.Fishes.Select(f => f.Config.Id));

		GameParams rated = At("world1_1");
		for (int i = 0; i < 40; i++)
		{
			// Forty rolls at S all keep rating S and spread over five fish types, while world2_1
			// offers nothing at C.
			rated.AddFish(Rating.S);
		}
		Assert.All(rated.Fishes, f => Assert.Equal(Rating.S, f.GetRating()));
		Assert.Equal(5, rated.Fishes.Select(f => f.Config.Id).Distinct().Count());
		GameParams none = At("world2_1");
		none.AddFish(Rating.C);
		Assert.Equal(0, none.FishCount);
	}

	[Fact]
	public void FirstSpecialFishWithATimeOrWeatherDecidesIt()
	{
		TestGame.Reset();
		DateTime afternoon = new DateTime(2024, 1, 1, 15, 0, 0);
		// A few ticks past 15:00, the delay to night ends at 18:00.
		DateTime late = afternoon.AddTicks(19946);
		Assert.Equal(18, late.AddSeconds(TimeOfDay.Night.GetDelay(late)).Hour);

		GameParams gameParams = At("world1_1", "fishPerch", "fishSnowCrab", "fishMoonKoi");
		// The special fish sets night and a three-hour offset at both 15:00 and 20:00, with no
		// weather. Perch alone gives no offset.
		Assert.Equal(TimeOfDay.Night, gameParams.GetTimeOfDay());
		Assert.Equal(3 * 3600, gameParams.GetTimeOffset(afternoon));
		Assert.Equal(3 * 3600, gameParams.GetTimeOffset(afternoon.AddHours(5)));
		Assert.Equal(WeatherEffect.Invalid, gameParams.GetWeatherEffect());
		Assert.Equal(0, At("world1_1", "fishPerch").GetTimeOffset(afternoon));
	}
}
