/*
 * Message between two entities that carries which way an entity crossed the water surface and its
 * Vector2 velocity.
 */
using UnityEngine;

public class MessageSplash : Message {

	/// <summary>
	/// The direction of the crossing: Enter or Exit.
	/// </summary>
	public enum WaterTransition 
	{
		Enter,
		Exit
	}

	public WaterTransition Transition {
		get; private set;
	}

	public Vector2 Velocity {
		get ; private set;
	}

	public MessageSplash (Entity from, Entity to, WaterTransition transition, Vector2 velocity) : base (from, to)
	{
		Transition = transition;
		Velocity = velocity;
	}
}
