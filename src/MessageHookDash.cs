/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageHookDash : Message {
	
	public MessageHookDash (Entity from, Entity to) : base (from, to) {
	}
}
