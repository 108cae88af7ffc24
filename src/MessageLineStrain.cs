/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageLineStrain : Message {
	
	public MessageLineStrain (Entity from, Entity to) : base (from, to) {
	}
}
