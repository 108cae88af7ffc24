/*
 * Gives the game one static place to publish and hear happenings: a listener adds a handler to one
 * of the static events, and the code that owns the happening calls the matching On... method.
 * Every On... method checks its event for null and, when handlers are present, calls them with its
 * own arguments unchanged. The events are static, so they outlive scenes and keep every handler's
 * object referenced until that handler is removed. No event stores or replays a past value, so a
 * listener added after a raise never sees it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's events: each has a static event that listeners add to and an On... call that
/// raises it. The owner of each trigger raises it (a location when loaded, Message.Send, an
/// achievement, the loot and gear code).
/// </summary>
public static class GameEvents
{
	/// <summary>
	/// A static event keeps a reference to each handler's target, so a listener that is destroyed
	/// must remove its handler, as GameSoundManager and GameSpecialFXManager do in OnDestroy, or it
	/// keeps being called.
	/// </summary>
	public static event Action<Achievement> AchievementClaimedEvent;

	public static void OnAchievementClaimed(Achievement achievement)
	{
		// An event with no handlers is null, and invoking null would throw a
		// NullReferenceException, so each On... method checks first and does nothing when nobody
		// listens.
		if (AchievementClaimedEvent != null)
		{
			// Handlers run synchronously in the order they were added; if one throws, the later
			// ones are skipped and the exception reaches the caller of the On... method.
			AchievementClaimedEvent(achievement);
		}
	}

	public static event Action<Achievement> AchievementCompletedEvent;

	public static void OnAchievementCompleted(Achievement achievement)
	{
		if (AchievementCompletedEvent != null)
		{
			AchievementCompletedEvent(achievement);
		}
	}

	public static event Action<FishProfile, AquariumProfile> AquariumFishReachedMaxGrowthEvent;

	public static void OnAquariumFishReachedMaxGrowth(FishProfile fish, AquariumProfile aquarium)
	{
		if (AquariumFishReachedMaxGrowthEvent != null)
		{
			AquariumFishReachedMaxGrowthEvent(fish, aquarium);
		}
	}

	public static event Action<AquariumProfile, bool> AquariumLoadedEvent;

	public static void OnAquariumLoaded(AquariumProfile aquarium, bool isFriendsAquarium)
	{
		if (AquariumLoadedEvent != null)
		{
			AquariumLoadedEvent(aquarium, isFriendsAquarium);
		}
	}

	public static event Action CurrentPlayerChangedEvent;

	public static void OnCurrentPlayerChanged()
	{
		if (CurrentPlayerChangedEvent != null)
		{
			CurrentPlayerChangedEvent();
		}
	}

	public static event Action<FishProfile, AquariumProfile> FishAddedToAquariumEvent;

	public static void OnFishAddedToAquarium(FishProfile fish, AquariumProfile aquarium)
	{
		if (FishAddedToAquariumEvent != null)
		{
			FishAddedToAquariumEvent(fish, aquarium);
		}
	}

	public static event Action<WorldConfig> FishbookAquariumLoadedEvent;

	public static void OnFishbookAquariumLoaded(WorldConfig world)
	{
		if (FishbookAquariumLoadedEvent != null)
		{
			FishbookAquariumLoadedEvent(world);
		}
	}

	public static event Action FishingCrewRequiredEvent;

	public static void OnFishingCrewRequired()
	{
		if (FishingCrewRequiredEvent != null)
		{
			FishingCrewRequiredEvent();
		}
	}

	public static event Action<FishProfile> FishSentToMuseumEvent;

	public static void OnFishSentToMuseum(FishProfile fish)
	{
		if (FishSentToMuseumEvent != null)
		{
			FishSentToMuseumEvent(fish);
		}
	}

	public static event Action<FishProfile> FishSoldEvent;

	public static void OnFishSold(FishProfile fish)
	{
		if (FishSoldEvent != null)
		{
			FishSoldEvent(fish);
		}
	}

	/// <summary>
	/// The time and context pair is passed through as given; FriendsLeaderboardScoreBeatenEvent and
	/// TournamentScoreBeatenEvent below follow the same shape.
	/// </summary>
	public static event Action<DateTime, FriendCatchContextData> FriendsCatchEvent;

	public static void OnFriendsCatch(DateTime time, FriendCatchContextData context)
	{
		if (FriendsCatchEvent != null)
		{
			FriendsCatchEvent(time, context);
		}
	}

	public static event Action<DateTime, FriendScoreContextData> FriendsLeaderboardScoreBeatenEvent;

	public static void OnFriendsLeaderboardScoreBeaten(DateTime time, FriendScoreContextData context)
	{
		if (FriendsLeaderboardScoreBeatenEvent != null)
		{
			FriendsLeaderboardScoreBeatenEvent(time, context);
		}
	}

	/// <summary>
	/// Each raise reaches listeners even when the state did not change, so calling this with true
	/// twice runs every handler twice.
	/// </summary>
	public static event Action<bool> GamePausedEvent;

	public static void OnGamePaused(bool pause)
	{
		if (GamePausedEvent != null)
		{
			GamePausedEvent(pause);
		}
	}

	/// <summary>
	/// GameplayLocation.Leave raises this after it has called Destroy on its remaining fish and
	/// cleared its list; GameSoundManager and GameSpecialFXManager destroy their own objects in
	/// response.
	/// </summary>
	public static event Action<GameplayLocation> GameplayLocationLeftEvent;

	public static void OnGameplayLocationLeft(GameplayLocation location)
	{
		if (GameplayLocationLeftEvent != null)
		{
			GameplayLocationLeftEvent(location);
		}
	}

	/// <summary>
	/// GameplayLocation raises this from its Start with itself as the argument, so a listener can
	/// reach its BoatPosition and weather manager.
	/// </summary>
	public static event Action<GameplayLocation> GameplayLocationLoadedEvent;

	public static void OnGameplayLocationLoaded(GameplayLocation location)
	{
		if (GameplayLocationLoadedEvent != null)
		{
			GameplayLocationLoadedEvent(location);
		}
	}

	public static event Action<IReward> GameUpdateRewardRedeemedEvent;

	public static void OnGameUpdateRewardRedeemed(IReward reward)
	{
		if (GameUpdateRewardRedeemedEvent != null)
		{
			GameUpdateRewardRedeemedEvent(reward);
		}
	}

	public static event Action<Gear, int> GearConsumedEvent;

	public static void OnGearConsumed(Gear gear, int charge)
	{
		if (GearConsumedEvent != null)
		{
			GearConsumedEvent(gear, charge);
		}
	}

	public static event Action<Gear, int> GearRefundEvent;

	public static void OnGearRefund(Gear gear, int charge)
	{
		if (GearRefundEvent != null)
		{
			GearRefundEvent(gear, charge);
		}
	}

	public static event Action<Gear, Price> GearUpgradedEvent;

	public static void OnGearUpgraded(Gear gear, Price price)
	{
		if (GearUpgradedEvent != null)
		{
			GearUpgradedEvent(gear, price);
		}
	}

	public static event Action<GearType> GearVisualsChangedEvent;

	public static void OnGearVisualsChanged(GearType type)
	{
		if (GearVisualsChangedEvent != null)
		{
			GearVisualsChangedEvent(type);
		}
	}

	/// <summary>
	/// The inventory, delta and context are handed through untouched; nothing here checks the sign
	/// of delta or the inventory's amount.
	/// </summary>
	public static event Action<Inventory, int, EventContext> InventoryChangedEvent;

	public static void OnInventoryChanged(Inventory inventory, int delta, EventContext context)
	{
		if (InventoryChangedEvent != null)
		{
			InventoryChangedEvent(inventory, delta, context);
		}
	}

	public static event Action<string> LootCollectedEvent;

	public static void OnLootCollected(string lootId)
	{
		if (LootCollectedEvent != null)
		{
			LootCollectedEvent(lootId);
		}
	}

	public static event Action<string, MovingBody> LootSpawnedEvent;

	public static void OnLootSpawned(string lootId, MovingBody body)
	{
		if (LootSpawnedEvent != null)
		{
			LootSpawnedEvent(lootId, body);
		}
	}

	public static event Action MainMenuShownEvent;

	public static void OnMainMenuShown()
	{
		if (MainMenuShownEvent != null)
		{
			MainMenuShownEvent();
		}
	}

	/// <summary>
	/// There is no filtering by message type: each handler receives every message raised through
	/// OnMessage and must test the type itself.
	/// </summary>
	public static event Action<Message> MessageEvent;

	public static void OnMessage(Message message)
	{
		if (MessageEvent != null)
		{
			MessageEvent(message);
		}
	}

	public static event Action<Mission> MissionClaimedEvent;

	public static void OnMissionClaimed(Mission mission)
	{
		if (MissionClaimedEvent != null)
		{
			MissionClaimedEvent(mission);
		}
	}

	public static event Action<Mission> MissionCompletedEvent;

	public static void OnMissionCompleted(Mission mission)
	{
		if (MissionCompletedEvent != null)
		{
			MissionCompletedEvent(mission);
		}
	}

	public static event Action<Mission> MissionFailedEvent;

	public static void OnMissionFailed(Mission mission)
	{
		if (MissionFailedEvent != null)
		{
			MissionFailedEvent(mission);
		}
	}

	public static event Action<LocationConfig> MissionsStartedEvent;

	public static void OnMissionsStarted(LocationConfig location)
	{
		if (MissionsStartedEvent != null)
		{
			MissionsStartedEvent(location);
		}
	}

	public static event Action<Mission> MissionUpdatedEvent;

	public static void OnMissionUpdated(Mission mission)
	{
		if (MissionUpdatedEvent != null)
		{
			MissionUpdatedEvent(mission);
		}
	}

	public static event Action<MuseumProfile> MuseumFullEvent;

	public static void OnMuseumFull(MuseumProfile museum)
	{
		if (MuseumFullEvent != null)
		{
			MuseumFullEvent(museum);
		}
	}

	public static event Action PreparePictureEvent;

	public static void OnPreparePicture()
	{
		if (PreparePictureEvent != null)
		{
			PreparePictureEvent();
		}
	}

	/// <summary>
	/// The list given to listeners is the caller's own object, not a copy, so a handler that
	/// changes it changes it for every later handler and for the caller.
	/// </summary>
	public static event Action<Tournament, List<IReward>> TournamentRedeemedEvent;

	public static void OnTournamentRedeemed(Tournament tournament, List<IReward> rewards)
	{
		if (TournamentRedeemedEvent != null)
		{
			TournamentRedeemedEvent(tournament, rewards);
		}
	}

	public static event Action<DateTime, TournamentScoreContextData> TournamentScoreBeatenEvent;

	public static void OnTournamentScoreBeaten(DateTime time, TournamentScoreContextData context)
	{
		if (TournamentScoreBeatenEvent != null)
		{
			TournamentScoreBeatenEvent(time, context);
		}
	}

	public static event Action<List<Tournament>> TournamentsAvailableEvent;

	public static void OnTournamentsAvailable(List<Tournament> tournaments)
	{
		if (TournamentsAvailableEvent != null)
		{
			TournamentsAvailableEvent(tournaments);
		}
	}

	/// <summary>
	/// Same shape as TournamentsAvailableEvent: listeners get the list reference as given,
	/// including an empty list if the caller passes one.
	/// </summary>
	public static event Action<List<Tournament>> TournamentsExpiredEvent;

	public static void OnTournamentsExpired(List<Tournament> tournaments)
	{
		if (TournamentsExpiredEvent != null)
		{
			TournamentsExpiredEvent(tournaments);
		}
	}
}
