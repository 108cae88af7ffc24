/*
 * When the config gives no Amount, the target is drawn from a random difficulty seeded by the
 * mission seed and rounded to hundreds, so the same seed gives the same target. Difficulty is
 * always passed as 1.
 */
using System;
using UnityEngine;

public class MissionSellFishAmountFactory : MissionCatchFishFactory
{
  protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
  {
    int amount = JsonUtil.ExtractInt(config.Data, "Amount", 0);
    if (amount == 0)
    {
      float difficulty = GenerateRandomDifficulty(new System.Random(seed));
      amount = GetRange(config).GetValue01(difficulty);
      // For example, 1370 gives 13.7, which rounds to 14, for a target of 1400.
      amount = Mathf.RoundToInt((amount / 100f)) * 100;
    }

    return new MissionSellFishAmount(config, 1, seed, GetTime(config.Data), amount, context);
  }
}
