/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessagePowerupZap : Message {
	
	public MessagePowerupZap (Entity from, Entity to) : base (from, to) {
	}
}
