// Stands in for the Unity engine's RigidbodyInterpolation2D (kept, not simulated). Not the real engine.
namespace UnityEngine
{
	public enum RigidbodyInterpolation2D
	{
		Interpolate
	}
}
