/*
 * Message between two entities that carries a dash direction as a Vector2 and a float power, both
 * stored exactly as given.
 */
using UnityEngine;

public class MessageHookDashInput : Message {

	public Vector2 Direction {
		get ; private set;
	}

	public float Power {
		get ; private set;
	}

	public MessageHookDashInput (Entity from, Entity to, Vector2 direction, float power) : base (from, to) {
		Direction = direction;
		Power = power;
	}
}
