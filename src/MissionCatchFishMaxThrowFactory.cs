using UnityEngine;

public class MissionCatchFishMaxThrowFactory : MissionCatchFishFactory
{
	/// <summary>
	/// The cast limit shrinks with difficulty, from twice the catches needed down to exactly them.
	/// Example: 3 needed at difficulty 0.5 gives ceil(4.5) = 5 casts.
	/// </summary>
	protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
	{
		float difficulty = GenerateRandomDifficulty(new System.Random(seed));
		int needed = GetNeeded(config, difficulty);
		int limit = Mathf.CeilToInt(needed * (2f - difficulty));
		return new MissionCatchFishMaxThrow(config, difficulty, seed, GetTime(config.Data), needed, limit, context);
	}
}
