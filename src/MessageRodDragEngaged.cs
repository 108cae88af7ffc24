/// <summary>
/// Message between two entities that carries nothing beyond its sender and target.
/// </summary>
public class MessageRodDragEngaged : Message {
	
	public MessageRodDragEngaged (Entity from, Entity to) : base (from, to)
	{
	}
}
