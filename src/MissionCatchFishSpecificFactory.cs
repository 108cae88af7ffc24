using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionCatchFishSpecificFactory : MissionAbstractFactory
{
  /// <summary>
  /// Builds a single-fish mission. A fish id in the config data takes priority; otherwise a fish is
  /// drawn at random from the rarity pool. Returns null when no valid fish is found.
  /// </summary>
  protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
  {
    // All random draws come from this seeded generator, so the same seed gives the same rating,
    // rarity and fish pick.
    System.Random random = new System.Random(seed);

    Rating rating = EnumUtil.Parse(JsonUtil.ExtractString(config.Data, "Rating", string.Empty), Rating.None);
    if (rating == Rating.None)
    {
      float difficulty = GenerateRandomDifficulty(random);
      // The cast truncates toward zero, so a difficulty of 0.5 gives Lerp 2.5 and rating value 2.
      // The value 5 is only reached when the difficulty is exactly 1.
      rating = (Rating)Mathf.Lerp(0f, 5f, difficulty);
    }

    string fishId = JsonUtil.ExtractString(config.Data, "FishId", string.Empty);
    FishConfig fish = FishConfig.Invalid;
    if (!string.IsNullOrEmpty(fishId))
    {
      fish = Databases.FishDB.GetFishConfig(fishId);
    }

    if (!fish.IsValid())
    {
      Rarity rarity = (Rarity)JsonUtil.ExtractInt(config.Data, "Rarity", (int)Rarity.None);

      // For bounty missions, we want to select a fish that is obtainable by the player.
      // Therefore, we first need to check that the current location is valid for the Player.
      if (rarity == Rarity.None)
      {
        float difficulty = GenerateRandomDifficulty(random);
        // Same truncation as the rating: a difficulty of 0.5 gives 3.5, which becomes rarity value
        // 3. The range runs from 1, so the None value (-1 from the default) is never produced
        // here.
        rarity = (Rarity)Mathf.Lerp(1f, 6f, difficulty);
      }

      List<FishConfig> fishToCatch;
      // For missions associated with a location, the fish list is filtered based on that location's available fish.
      if (config.Location.IsValid())
      {
        // Location-bound missions only draw from fish of that location with the chosen rarity.
        fishToCatch = Databases.FishDB.GetAllConfigsForLocationAndRarity(config.Location.Id, rarity);
      }
      // Other missions can have fish coming from any location that is both unlocked and active. 
      else
      {
        LocationConfig latestLocationUnlocked = Player.Current.Progress.GetLatestLocationUnlocked();
        List<LocationConfig> availableLocations = Databases.LocationDB.GetAvailableLocationConfigs(latestLocationUnlocked.Index);
        fishToCatch = new List<FishConfig>();
        foreach (LocationConfig location in availableLocations)
        {
          WorldConfig worldConfig = Databases.WorldDB.GetWorldConfig(location.WorldId);
          // A location only contributes fish when its world is valid, active and unlocked for the
          // current player.
          if (worldConfig.IsValid() && worldConfig.IsActive() && Player.Current.Progress.IsWorldUnlocked(worldConfig))
          {
            fishToCatch.AddRange(Databases.FishDB.GetAllConfigsForLocationAndRarity(location.Id, rarity));
          }
        }
      }

      if (fishToCatch.Count > 0)
      {
        // Next's upper bound is exclusive, so any index from 0 to Count-1 can be picked.
        fish = fishToCatch[random.Next(0, fishToCatch.Count)];
      }
      else
      {
        Debug.LogWarning("No fish found for bounty");
      }
    }

    if (fish.IsValid())
    {
      // Example: a fish of rarity value 3 with rating 2 gives (3 + 1 + 2) / 10 = 0.6. This value
      // drives the reward size.
      float difficulty = ((int)fish.Rarity + 1 + (int)rating) / 10f;
      return new MissionCatchFishSpecific(config, difficulty, seed, GetTime(config.Data), fish, rating, context);
    }

    Debug.LogWarning("Invalid fish config for specific fish mission");
    return null;
  }
}
