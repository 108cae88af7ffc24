/*
 * Counts catches of fish whose rarity is at or above Rarity. Its reward difficulty comes from
 * where that rarity sits between Common and Legendary, and GetGameParams asks for Needed fish of
 * that rarity.
 */
using UnityEngine;
using TMPro;

public class MissionCatchFishRarity : MissionCatchFish
{
  public MissionCatchFishRarity(MissionConfig config, float difficulty, int seed, float time, Rarity rarity, int amount, EventContextIncome context)
    : base(config, difficulty, seed, time, amount, context)
  {
    this.Rarity = rarity;
  }

  public Rarity Rarity { get; private set; }

  protected override LocalizedText GetMissionDescription()
  {
    return new LocalizedText(Config.GetDescription(Needed), Needed, Rarity.GetTMProSprite());
  }

  protected override void OnMessage(Message m)
  {
    if (m is MessageCatchedEntity)
    {
      FishEntity e = m.To as FishEntity;
      if (e != null)
      {
        // Comparing with >= means rarer fish than the target also count.
        if (e.Profile.Config.Rarity >= Rarity)
        {
          Increment();
        }
      }
    }
  }

  protected override float GetDifficulty()
  {
    // Common maps to 0 and Legendary to 1, which GetReward then squares to weight the loot.
    return Mathf.InverseLerp((int)Rarity.Common, (int)Rarity.Legendary, (int)Rarity);
  }

  public override GameParams GetGameParams()
  {
    GameParams gameParams = base.GetGameParams();

    for (int i = 0; i < Needed; ++i)
    {
      gameParams.AddFish(this.Rarity);
    }

    return gameParams;
  }

  public override GameObject GetVisual()
  {
    return MissionCatchFishRarityIcon.Create(Rarity).gameObject;
  }
}
