/// <summary>
/// Builds the aquarium mission like its catch-fish base: the seed's first random draw sets the
/// difficulty and the target.
/// </summary>
public class MissionAddFishToAquariumFishFactory : MissionCatchFishFactory
{
	protected override Mission Create(MissionConfig config, int seed, EventContextIncome context)
	{
		float difficulty = GenerateRandomDifficulty(new System.Random(seed));
		return new MissionAddFishToAquariumFish(config, difficulty, seed, GetTime(config.Data), GetNeeded(config, difficulty), context);
	}
}
