/// <summary>
/// Message between two colliding entities that carries nothing beyond its sender and target.
/// </summary>
public class MessageEntityCollision : Message {
	
	public MessageEntityCollision (Entity from, Entity to) : base (from, to) {
	}
}
