/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageCatchNothing : Message {
	
	public MessageCatchNothing (Entity from, Entity to) : base (from, to) {
	}
}
