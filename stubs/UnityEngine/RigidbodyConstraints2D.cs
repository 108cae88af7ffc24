// Stands in for the Unity engine's RigidbodyConstraints2D (kept, not simulated). Not the real engine.
namespace UnityEngine
{
	public enum RigidbodyConstraints2D
	{
		None = 0
	}
}
