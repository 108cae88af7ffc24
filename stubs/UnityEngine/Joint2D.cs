// Stands in for the Unity engine's Joint2D: after each physics step it holds its body and the body
// it connects to at the joint's length, moving and slowing each by its share of the pair's inverse
// mass (a kinematic body does not move). Not the real engine.
namespace UnityEngine
{
	public abstract class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody { get; set; }

		/// <summary>
		/// The distance the joint keeps between the two bodies.
		/// </summary>
		protected abstract float Length { get; }

		internal void Solve()
		{
			Rigidbody2D body = GetComponent<Rigidbody2D>();
			if (!enabled || body == null || connectedBody == null)
			{
				return;
			}
			float weight = body.isKinematic ? 0f : 1f / body.mass;
			float connectedWeight = connectedBody.isKinematic ? 0f : 1f / connectedBody.mass;
			if (weight + connectedWeight == 0f)
			{
				return;
			}
			float share = weight / (weight + connectedWeight);
			Vector2 delta = connectedBody.position - body.position;
			Vector2 axis = delta.normalized;
			Vector2 correction = delta - axis * Length;
			body.position += correction * share;
			connectedBody.position -= correction * (1f - share);
			// A joint of no length moves the two as one; a longer one only stops them parting.
			Vector2 relative = connectedBody.velocity - body.velocity;
			Vector2 along = Length > 0f ? axis * Vector2.Dot(relative, axis) : relative;
			body.velocity += along * share;
			connectedBody.velocity -= along * (1f - share);
		}
	}
}
