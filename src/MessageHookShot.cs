/*
 * Message between two entities that carries a Vector2 velocity.
 */
using UnityEngine;

public class MessageHookShot : Message {

	public Vector2 Velocity {
		get ; private set;
	}

	public MessageHookShot (Entity from, Entity to, Vector2 velocity) : base (from, to) {
		Velocity = velocity;
	}
}
