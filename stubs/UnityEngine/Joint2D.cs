// Stands in for the Unity engine's Joint2D: it keeps the body it connects to; joints are not
// simulated. Not the real engine.
namespace UnityEngine
{
	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody { get; set; }
	}
}
