// Stands in for the Unity engine's Collider2D: the base of the 2D colliders. Not the real engine.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
	}
}
