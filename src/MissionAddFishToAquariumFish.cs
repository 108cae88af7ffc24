/*
 * Counts fish added to an aquarium instead of fish caught. It keeps MissionCatchFish's Amount,
 * Needed and completion logic, but subscribes to FishAddedToAquariumEvent in place of catch
 * messages.
 */
using UnityEngine;

public class MissionAddFishToAquariumFish : MissionCatchFish
{
  public MissionAddFishToAquariumFish(MissionConfig config, float difficulty, int seed, float time, int needed, EventContextIncome context)
    : base(config, difficulty, seed, time, needed, context) { }

  protected override void RegisterEvents()
  {
    GameEvents.FishAddedToAquariumEvent += OnFishAddedToAquarium;
  }

  protected override void UnregisterEvents()
  {
    GameEvents.FishAddedToAquariumEvent -= OnFishAddedToAquarium;
  }

  protected void OnFishAddedToAquarium(FishProfile fp, AquariumProfile ap)
  {
    // Once Needed is reached, further additions are ignored and no update event is raised.
    if (Amount < Needed)
    {
      Amount++;
      OnChange();

      RefreshCompletion();
    }
  }
}
