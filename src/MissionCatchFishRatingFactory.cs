using UnityEngine;

public class MissionCatchFishRatingFactory : MissionCatchFishFactory
{
	/// <summary>
	/// The data's "Rating", or one drawn from D to S like the specific fish mission's.
	/// </summary>
	protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
	{
		System.Random random = new System.Random(seed);
		float difficulty = GenerateRandomDifficulty(random);

		Rating rating = EnumUtil.Parse(JsonUtil.ExtractString(config.Data, "Rating", string.Empty, false), Rating.None, true);
		if (rating == Rating.None)
		{
			rating = (Rating)Mathf.Lerp(0f, 5f, GenerateRandomDifficulty(random));
		}

		return new MissionCatchFishRating(config, difficulty, seed, GetTime(config.Data), rating, GetNeeded(config, difficulty), context);
	}
}
