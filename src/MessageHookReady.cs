/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageHookReady : Message {

	public MessageHookReady (Entity from, Entity to) : base (from, to) {
	}
}
