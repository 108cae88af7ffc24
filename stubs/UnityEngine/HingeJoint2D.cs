// Stands in for the Unity engine's HingeJoint2D: it holds its bodies together at one point, with
// no rotation simulated. Not the real engine.
namespace UnityEngine
{
	public sealed class HingeJoint2D : Joint2D
	{
		protected override float Length
		{
			get { return 0f; }
		}
	}
}
