using UnityEngine;

public class MissionCatchFishRarityFactory : MissionCatchFishFactory
{
	/// <summary>
	/// The data's "Rarity", or one drawn from 1 to 5 like the specific fish mission's.
	/// </summary>
	protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
	{
		System.Random random = new System.Random(seed);
		float difficulty = GenerateRandomDifficulty(random);

		Rarity rarity = (Rarity)JsonUtil.ExtractInt(config.Data, "Rarity", (int)Rarity.None, false);
		if (rarity == Rarity.None)
		{
			rarity = (Rarity)Mathf.Lerp(1f, 6f, GenerateRandomDifficulty(random));
		}

		return new MissionCatchFishRarity(config, difficulty, seed, GetTime(config.Data), rarity, GetNeeded(config, difficulty), context);
	}
}
