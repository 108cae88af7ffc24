public static class RandomUtil
{
	/// <summary>
	/// A random value within spread of center, e.g. Around(4, 1) is between 3 and 5.
	/// </summary>
	public static float Around(float center, float spread)
	{
		return center + UnityEngine.Random.Range(-spread, spread);
	}
}
