/*
 * Message between two entities that carries a cast direction as a Vector2 and a float power, both
 * stored exactly as given.
 */
using UnityEngine;

public class MessageLineCast : Message {

	public Vector2 Direction {
		get ; private set;
	}

	public float Power {
		get ; private set;
	}

	public MessageLineCast (Entity from, Entity to, Vector2 direction, float power) : base (from, to) {
		Direction = direction;
		Power = power;
	}
}
