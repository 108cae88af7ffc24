// Stands in for the Unity engine's CollisionDetectionMode2D (kept, not simulated). Not the real engine.
namespace UnityEngine
{
	public enum CollisionDetectionMode2D
	{
		Continuous
	}
}
