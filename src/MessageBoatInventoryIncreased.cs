/*
 * Message between two entities that carries nothing beyond its sender and target.
 */
using UnityEngine;

public class MessageBoatInventoryIncreased : Message {
	
	public MessageBoatInventoryIncreased (Entity from, Entity to) : base (from, to) {
	}
}
