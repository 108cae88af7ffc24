// Stands in for the Unity engine's Time: clocks that the host's frames advance by a fixed step, so
// game time is simulated and repeatable. Not the real engine.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}
}
