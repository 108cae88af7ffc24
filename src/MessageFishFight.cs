/*
 * Message between two entities that carries an IsFighting flag.
 */
using UnityEngine;

public class MessageFishFight : Message {

	public bool IsFighting {
		get; private set;
	}

	public MessageFishFight (Entity from, Entity to, bool isFighting) : base (from, to) {
		IsFighting = isFighting;
	}
}
