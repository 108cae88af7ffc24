/*
 * Counts each caught fish whose config reports it as special, and uses the base class's progress
 * and completion handling.
 */
using UnityEngine;

public class MissionCatchFishSpecial : MissionCatchFish
{
  public MissionCatchFishSpecial(MissionConfig config, float difficulty, int seed, float time, int amount, EventContextIncome context)
    : base(config, difficulty, seed, time, amount, context) { }

  protected override void OnMessage(Message m)
  {
    if (m is MessageCatchedEntity)
    {
      FishEntity e = m.To as FishEntity;
      if (e != null)
      {
        if (e.Config.IsSpecial())
        {
          Increment();
        }
      }
    }
  }
}
