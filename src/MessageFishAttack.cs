/*
 * Message between two entities that carries an IsAttacking flag, which can be true or false.
 */
using UnityEngine;

public class MessageFishAttack : Message {

	public bool IsAttacking {
		get; private set;
	}
	
	public MessageFishAttack (Entity from, Entity to, bool isAttacking) : base (from, to) {
		IsAttacking = isAttacking;
	}
}
