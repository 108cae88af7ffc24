// Stands in for the Unity engine's DistanceJoint2D: it keeps its bodies at its distance. Not the
// real engine.
namespace UnityEngine
{
	public sealed class DistanceJoint2D : Joint2D
	{
		public float distance { get; set; }

		protected override float Length
		{
			get { return distance; }
		}
	}
}
