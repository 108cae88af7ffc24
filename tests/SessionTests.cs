/*
 * Runs a fishing session through TestGame.StartSession and checks what setup builds, what prevents
 * it, and what quitting tears down. A MessageGameSetup broadcast is taken as the sign that setup
 * went ahead. Handlers attached to the static GameEvents are removed in finally blocks.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class SessionTests
{
	[Fact]
	public void SetupBringsTheFishBoatFisherAndHookAndTheCameraFollowsTheFisher()
	{
		TestGame.Reset();
		GameConfig announced = null;
		// Keeps the config of the latest MessageGameSetup and ignores every other message.
		Action<Message> onMessage = (Message m) => announced = m is MessageGameSetup ? ((MessageGameSetup)m).Config : announced;
		GameEvents.MessageEvent += onMessage;
		GameManager manager;
		try
		{
			manager = TestGame.StartSession(TestGame.Params("fishMoonKoi", "fishCarp"));
		}
		finally
		{
			GameEvents.MessageEvent -= onMessage;
		}
		BoatEntity boat = Object.FindObjectOfType<BoatEntity>();
		FisherEntity fisher = Object.FindObjectOfType<FisherEntity>();
		HookEntity hook = Object.FindObjectOfType<HookEntity>();
		// The fisher is parented to the boat's anchor, so moving the boat moves the fisher. One
		// frame later, the camera's x and y must equal the boat's new (3, 1).
		boat.transform.position = new Vector3(3f, 1f, 0f);
		EngineHost.Frame();

		Assert.Equal(new[] { "Game", "world1_1" }, EngineHost.LoadedScenes);
		Assert.Same(manager.Config, announced);
		// There is one fish entity per id passed to Params.
		Assert.Equal(2, Object.FindObjectsOfType<FishEntity>().Length);
		Assert.Same(boat.FisherAnchor, fisher.transform.parent);
		Assert.Same(fisher, hook.Fisher);
		Assert.Same(fisher.GetRodTipAnchor(), hook.transform.parent);
		Assert.Same(Player.Current.Gear.GetEquippedByType(GearType.bait), hook.Bait);
		Assert.Equal(new Vector2(3f, 1f), (Vector2)manager.Camera.transform.position);
	}

	[Fact]
	public void WithNoBoatEquippedNoFisherIsMadeAndTheGameDoesNotStart()
	{
		TestGame.Reset();
		// A JSON round trip gives a separate table, so the boat can be removed without editing the
		// live gear.
		Hashtable gear = Player.Current.Gear.ToJsonData().toJson().hashtableFromJson();
		((Hashtable)gear["Equipped"]).Remove(GearType.boat.ToString());
		// The save then holds only this gear section, with no boat equipped.
		Preference.Data()["Player"] = new Hashtable { { "Gear", gear } };
		SystemEvents.OnPreferenceOverridden();
		bool started = false;
		Action<Message> onMessage = (Message m) => started |= m is MessageGameSetup;
		GameEvents.MessageEvent += onMessage;
		try
		{
			TestGame.StartSession(TestGame.Params("fishCarp"));
		}
		finally
		{
			GameEvents.MessageEvent -= onMessage;
		}

		Assert.Null(Object.FindObjectOfType<FisherEntity>());
		// With no boat, neither a fisher nor a MessageGameSetup appears.
		Assert.False(started);
	}

	[Fact]
	public void SessionRunsMissionsAndBountiesAndQuitStopsThemRemovesTheFishAndLoadsTheMenu()
	{
		TestGame.Reset();
		GameManager manager = TestGame.StartSession(TestGame.Params("fishPerch"));
		FishEntity fish = Object.FindObjectOfType<FishEntity>();
		bool left = false;
		Action<GameplayLocation> onLeft = (GameplayLocation l) => left = true;
		GameEvents.GameplayLocationLeftEvent += onLeft;
		var missions = Player.Current.Progress.GetMissions(manager.Config.LocationConfig);
		MissionCatchFish lasting = (MissionCatchFish)missions.Find((Mission m) => m.GetType() == typeof(MissionCatchFish));
		MissionCatchFish single = (MissionCatchFish)missions.Find((Mission m) => m is MissionCatchFishMaxThrow);
		MissionCatchFishSpecific bounty = (MissionCatchFishSpecific)Player.Current.Bounties.GetCurrentBounties()[0];
		try
		{
			// Catches the bounty's fish and then the session's perch. The bounty completes, and
			// both catch missions reach 2.
			Message.Send(new MessageCatchedEntity(null, FishFactory.CreateFish(bounty.Fish, bounty.Rating)));
			Message.Send(new MessageCatchedEntity(null, fish));
			Assert.True(bounty.IsCompleted);
			Assert.Equal(2, lasting.Amount);
			Assert.Equal(2, single.Amount);
			manager.Quit();
			Assert.True(left);
			// Quit raises the location-left event and destroys the fish. Unity's overloaded ==
			// makes a destroyed object compare equal to null.
			Assert.True(fish == null);
			EngineHost.Frames(2);
		}
		finally
		{
			GameEvents.GameplayLocationLeftEvent -= onLeft;
		}

		Assert.Equal(new[] { "Menu" }, EngineHost.LoadedScenes);
		Assert.IsType<LoadConfigMenu>(AutoSingleton<LoadingManager>.Instance.GetCurrentConfig());
		Assert.False(AutoSingleton<LoadingManager>.Instance.IsLoading);
		// After quitting, the throw-limited mission reads 0, and a new catch leaves the other
		// mission at 2.
		Assert.Equal(0, single.Amount);
		Message.Send(new MessageCatchedEntity(null, FishFactory.CreateFish(Databases.FishDB.GetFishConfig("fishPerch"))));
		Assert.Equal(2, lasting.Amount);
	}
}
