// Stands in for the Unity engine's Application: the folder where the game keeps its saved data,
// which the host chooses. Not the real engine.
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
	}
}
