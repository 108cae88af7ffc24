using UnityEngine;

public class MissionCatchFishFactory : MissionAbstractFactory
{
	/// <summary>
	/// The target is the data's "Amount", or drawn from the config's range when that is 0 or
	/// missing; the drawn difficulty sizes the reward.
	/// </summary>
	protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
	{
		float difficulty = GenerateRandomDifficulty(new System.Random(seed));
		return new MissionCatchFish(config, difficulty, seed, GetTime(config.Data), GetNeeded(config, difficulty), context);
	}

	/// <summary>
	/// The config's one range, LootMin to LootMax: the target grows with the reward it pays.
	/// </summary>
	protected MissionRange GetRange(MissionConfig config)
	{
		return new MissionRange(config.LootMin, config.LootMax);
	}

	protected int GetNeeded(MissionConfig config, float difficulty)
	{
		int amount = JsonUtil.ExtractInt(config.Data, "Amount", 0, false);
		return amount != 0 ? amount : GetRange(config).GetValue01(difficulty);
	}
}
