// Stands in for the Unity engine's CircleCollider2D: the one collider shape the host's physics step
// checks for overlaps. Not the real engine.
namespace UnityEngine
{
	public sealed class CircleCollider2D : Collider2D
	{
		public CircleCollider2D()
		{
			radius = 0.5f;
		}

		public float radius { get; set; }

		internal Vector2 Center
		{
			get { return (Vector2)transform.position + offset; }
		}

		internal float WorldRadius
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
			}
		}

		internal bool Overlaps(CircleCollider2D other)
		{
			return Vector2.Distance(Center, other.Center) < WorldRadius + other.WorldRadius;
		}
	}
}
