/// <summary>
/// Message between two entities that carries nothing beyond its sender and target.
/// </summary>
public class MessageFishSpawned : Message {

	public MessageFishSpawned (Entity from, Entity to) : base (from, to) {
	}
}
