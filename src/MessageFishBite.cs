/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageFishBite : Message {
	
	public MessageFishBite (Entity from, Entity to) : base (from, to) {
	}
}
