// Stands in for the Unity engine's DistanceJoint2D: it keeps its distance; not simulated. Not the
// real engine.
namespace UnityEngine
{
	public sealed class DistanceJoint2D : Joint2D
	{
		public float distance { get; set; }
	}
}
