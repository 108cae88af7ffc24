// Stands in for the Unity engine's Rigidbody2D: a point body that the host's physics step moves by
// its velocity, gravity scale, drag and the forces added since the last step. Not the real engine.
using System;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public static readonly Vector2 Gravity = new Vector2(0f, -9.81f);

		[NonSerialized] private Vector2 _force;

		public Rigidbody2D()
		{
			mass = 1f;
			gravityScale = 1f;
			angularDrag = 0.05f;
		}

		public bool isKinematic { get; set; }
		public Vector2 velocity { get; set; }
		public float mass { get; set; }
		public float gravityScale { get; set; }
		public float drag { get; set; }
		public float angularDrag { get; set; }
		public RigidbodyConstraints2D constraints { get; set; }
		public RigidbodyInterpolation2D interpolation { get; set; }
		public CollisionDetectionMode2D collisionDetectionMode { get; set; }
		public Vector2 centerOfMass { get; set; }

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void AddForce(Vector2 force)
		{
			_force += force;
		}

		/// <summary>
		/// One step of dt seconds. Kinematic bodies move by their velocity only.
		/// </summary>
		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				Vector2 acceleration = Gravity * gravityScale + (mass > 0f ? _force / mass : Vector2.zero);
				velocity = (velocity + acceleration * dt) * (1f / (1f + drag * dt));
			}
			_force = Vector2.zero;
			position += velocity * dt;
		}
	}
}
