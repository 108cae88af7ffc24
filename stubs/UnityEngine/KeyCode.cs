// Stands in for the Unity engine's KeyCode (the keys the game reads). Not the real engine.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
