/*
 * Carries the session GameConfig. GameManager sends it with no sender or target.
 */
using UnityEngine;

public class MessageGameSetup : Message {

	public GameConfig Config {
		get ; private set;
	}

	public MessageGameSetup (Entity from, Entity to, GameConfig config) : base (from, to) {
		Config = config;
	}
}
