/*
 * Drives the mission classes through the messages and game events they listen to, and checks their
 * progress text, reward payment and save round trip. Catches are simulated by sending a
 * MessageCatchedEntity. Casts are simulated by a MessageLineCast followed by either a catch or a
 * MessageCatchNothing. Each test resets the game and starts the missions it needs, and stops them
 * in a finally block even when an assertion fails. Saved state is replayed by writing the player
 * to JSON, parsing it back and raising the preference-overridden event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class MissionTests
{
	/// <summary>
	/// Returns the player's missions for the world1_1 location. Later assertions index into this
	/// list, so they depend on its order.
	/// </summary>
	private static List<Mission> Missions()
	{
		return Player.Current.Progress.GetMissions(Databases.LocationDB.GetLocationConfig("world1_1"));
	}

	private static List<string> Progress(List<Mission> missions)
	{
		// Returns one progress string per mission in list order, so two lists can be compared with
		// a single Assert.Equal.
		return missions.ConvertAll((m) => m.GetProgressDescription().ToString());
	}

	private static FishEntity Catch(string fishId, Rating rating)
	{
		// Builds the fish at the given rating and sends it as caught with no sender. The fish is
		// returned so callers can read its profile.
		FishEntity fish = FishFactory.CreateFish(Databases.FishDB.GetFishConfig(fishId), rating);
		Message.Send(new MessageCatchedEntity(null, fish));
		return fish;
	}

	private static Mission Create(string id)
	{
		// Builds a mission from its config and starts it. The caller must Stop it.
		Mission mission = MissionFactory.Create(Databases.MissionDB.GetMissionConfig(id));
		mission.Start();
		return mission;
	}

	private static void Cast(bool catches)
	{
		// The cast message goes out before the outcome, so every call counts as one throw whether
		// it catches or not.
		Message.Send(new MessageLineCast(null, null, Vector2.zero, 1f));
		if (catches)
		{
			Catch("fishPerch", Rating.D);
		}
		else
		{
			Message.Send(new MessageCatchNothing(null, null));
		}
	}

	[Fact]
	public void EveryTypeIsBuiltAndComesBackFromTheSave()
	{
		TestGame.Reset();
		List<Mission> missions = new List<Mission>(Missions());
		// Bounties are appended after the eight location missions. That is why the expected type
		// list ends with three more MissionCatchFishSpecific entries.
		missions.AddRange(Player.Current.Bounties.GetCurrentBounties());
		missions.ForEach((m) => m.Start());
		try
		{
			// One catch happens before saving, so the reloaded first mission must read 1/5 rather
			// than a fresh count.
			Catch("fishPike", Rating.C);
			Preference.TrySave(false);
			// The whole save goes through JSON text and back, and only its Player table is put
			// back before the override event. The missions read afterwards therefore come from the
			// parsed data.
			Preference.SetHashtable("Player", (Hashtable)Preference.Data().toJson().hashtableFromJson()["Player"]);
			SystemEvents.OnPreferenceOverridden();

			List<Mission> loaded = new List<Mission>(Missions());
			loaded.AddRange(Player.Current.Bounties.GetCurrentBounties());
			string specific = "MissionCatchFishSpecific";
			Assert.Equal(new[] { "MissionCatchFish", "MissionCatchFishMaxThrow", "MissionCatchFishRarity", "MissionCatchFishRating", "MissionCatchFishSpecial", specific, "MissionSellFishAmount", "MissionAddFishToAquariumFish", specific, specific, specific }, loaded.ConvertAll((m) => m.GetType().Name));
			// Descriptions and progress must match the live missions item by item, which also
			// checks that bounties reload in the same order.
			Assert.Equal(missions.ConvertAll((m) => m.GetDescription().ToString()), loaded.ConvertAll((m) => m.GetDescription().ToString()));
			Assert.Equal(Progress(missions), Progress(loaded));
			Assert.Equal("1/5", loaded[0].GetProgressDescription().ToString());
			// An id not in the mission database yields null.
			Assert.Null(MissionFactory.Create(new Hashtable { { "Id", "missionGone" } }));
		}
		finally
		{
			missions.ForEach((m) => m.Stop());
		}
	}

	[Fact]
	public void EachMissionCountsItsOwnEvents()
	{
		TestGame.Reset();
		List<Mission> missions = Missions();
		missions.ForEach((m) => m.Start());
		try
		{
			// Catches one pike, one moon koi and one perch. The pike's profile is then sold, sent
			// to the museum and added to the aquarium once each.
			FishProfile pike = Catch("fishPike", Rating.C).Profile;
			Catch("fishMoonKoi", Rating.B);
			Catch("fishPerch", Rating.D);
			GameEvents.OnFishSold(pike);
			GameEvents.OnFishSentToMuseum(pike);
			GameEvents.OnFishAddedToAquarium(pike, null);

			string done = "Completed!";
			// The first entry, 3/5, counts all three catches. The seventh entry is built from the
			// pike's price: if the pike sells for 40, it must read 80/500.
			Assert.Equal(new[] { "3/5", done, done, "1/2", done, done, 2 * pike.GetSellingPrice().Amount + "/500", "1/2" }, Progress(missions));
		}
		finally
		{
			missions.ForEach((m) => m.Stop());
		}
	}

	[Fact]
	public void ClaimPaysTheRewardOnceAfterCompletion()
	{
		TestGame.Reset();
		Mission mission = Create("missionCatchFishSpecific1_1");
		Mission bounty = Player.Current.Bounties.GetCurrentBounties()[0];
		try
		{
			// A D-rated pike leaves the mission incomplete, so Claim returns false. The C-rated
			// pike completes it.
			Catch("fishPike", Rating.D);
			Assert.False(mission.Claim());
			Catch("fishPike", Rating.C);
			Assert.True(mission.Claim());
			// A second Claim returns false, and the coin total stays at the 75 paid once.
			Assert.False(mission.Claim());
			Assert.Equal(75, Player.Current.Loot.GetLootAmount("lootCoin"));

			bounty.Start();
			// Catching exactly the bounty's fish at its rating completes it.
			MissionCatchFishSpecific specific = (MissionCatchFishSpecific)bounty;
			Catch(specific.Fish.Id, specific.Rating);
			Assert.True(bounty.Claim());
			// With the default seed of 1, the cash paid lies between 5 and 20 and equals the
			// bounty's LootReward amount.
			Assert.InRange(Player.Current.Loot.GetLootAmount("lootCash"), 5, 20);
			Assert.Equal(((LootReward)bounty.GetReward()).Inventory.Amount, Player.Current.Loot.GetLootAmount("lootCash"));
		}
		finally
		{
			mission.Stop();
			bounty.Stop();
		}
	}

	[Fact]
	public void ThrowLimitMissionStartsOverOnceItCanNoLongerSucceed()
	{
		TestGame.Reset();
		MissionCatchFishMaxThrow mission = (MissionCatchFishMaxThrow)Create("missionCatchFishMaxThrow1_1");
		try
		{
			Cast(true);
			// After one catch and ThrowLimit - Needed misses, ThrowLimit - Needed + 1 throws are
			// used. The Needed - 1 catches still missing then fit exactly into the Needed - 1
			// throws left.
			for (int i = 0; i < mission.ThrowLimit - mission.Needed; i++)
			{
				Cast(false);
			}
			// Every cast left must catch now, but it still can.
			Assert.Equal("1/3", mission.GetProgressDescription().ToString());
			// One more miss leaves fewer throws than catches needed, so progress drops to 0/3. A
			// copy rebuilt from its JSON also reads 0/3.
			Cast(false);
			Assert.Equal("0/3", mission.GetProgressDescription().ToString());
			Assert.Equal("0/3", MissionFactory.Create(mission.ToJsonData()).GetProgressDescription().ToString());
			// Three catches right after the drop complete the mission, so the throw count started
			// over too.
			Cast(true);
			Cast(true);
			Cast(true);
			Assert.True(mission.IsCompleted);
		}
		finally
		{
			mission.Stop();
		}
	}

	[Fact]
	public void SavedProgressComesBackWhole()
	{
		TestGame.Reset();
		Hashtable saved = MissionFactory.Create(Databases.MissionDB.GetMissionConfig("missionSellFishAmount1_1")).ToJsonData();
		// Completion is saved as a fraction of the target. Here 251/500 = 0.502 goes through JSON
		// and reads back as 251/500.
		saved["Completion"] = 251f / 500f;
		Assert.Equal("251/500", MissionFactory.Create(saved.toJson().hashtableFromJson()).GetProgressDescription().ToString());
	}
}
