/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageHookTease : Message {
	
	public MessageHookTease (Entity from, Entity to) : base (from, to) {
	}
}
