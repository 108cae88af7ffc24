// Stands in for the Unity engine's Random: one seeded generator (InitState makes a run repeatable).
// Not the real engine.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random _random = new System.Random();

		public static void InitState(int seed)
		{
			_random = new System.Random(seed);
		}

		/// <summary>
		/// The maximum is excluded, as the engine's integer Range does.
		/// </summary>
		public static int Range(int min, int max)
		{
			return min < max ? _random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)_random.NextDouble();
		}

		public static float value
		{
			get { return (float)_random.NextDouble(); }
		}
	}
}
