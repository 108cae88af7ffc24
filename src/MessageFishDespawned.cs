/// <summary>
/// Message between two entities that carries nothing beyond its sender and target.
/// </summary>
public class MessageFishDespawned : Message {
	
	public MessageFishDespawned (Entity from, Entity to) : base (from, to) {
	}
}
