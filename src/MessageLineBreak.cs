/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageLineBreak : Message {
	
	public MessageLineBreak (Entity from, Entity to) : base (from, to) {
	}
}
