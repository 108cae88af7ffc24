/*
 * Message between two entities that carries an IsReeling flag.
 */
using UnityEngine;

public class MessageReel : Message {

	public bool IsReeling {
		get; private set;
	}

	public MessageReel (Entity from, Entity to, bool isReeling) : base (from, to) {
		IsReeling = isReeling;
	}
}
