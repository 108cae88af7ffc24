// Stands in for the Unity engine's Collider2D: the base of the 2D colliders. Not the real engine.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
	}
}
