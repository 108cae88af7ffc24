/*
 * Message between two entities that also carries a sequence of entities in its Inventory property.
 */
using System.Collections.Generic;
using UnityEngine;

public class MessageBoatFull : Message {

	public IEnumerable<Entity> Inventory {
		get ; private set;
	}

	public MessageBoatFull (Entity from, Entity to, IEnumerable<Entity> inventory) : base (from, to) {
		Inventory = inventory;
	}
}
