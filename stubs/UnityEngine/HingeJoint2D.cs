// Stands in for the Unity engine's HingeJoint2D; not simulated. Not the real engine.
namespace UnityEngine
{
	public sealed class HingeJoint2D : Joint2D
	{
	}
}
