/*
 * Message whose target is the caught entity. GameManager handles it when the fisher sends it with
 * a fish as the target.
 */
using UnityEngine;

public class MessageCatchedEntity : Message {
	
	public MessageCatchedEntity (Entity from, Entity to) : base (from, to) {
	}
}
