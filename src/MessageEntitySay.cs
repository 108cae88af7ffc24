/*
 * Message between two entities that carries a text string.
 */
using UnityEngine;

public class MessageEntitySay : Message {
	
	public string Text {
		get ; private set;
	}

	public MessageEntitySay (Entity from, Entity to, string text) : base (from, to) {
		Text = text;
	}
}
