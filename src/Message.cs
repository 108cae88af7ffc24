using System.Collections.Generic;

/// <summary>
/// Something that happened between two entities (either may be null). Send hands it to every live
/// entity, then to the listeners of GameEvents.MessageEvent.
/// </summary>
public class Message
{
	public Message(Entity from, Entity to)
	{
		From = from;
		To = to;
	}

	public Entity From
	{
		get; private set;
	}

	public Entity To
	{
		get; private set;
	}

	/// <summary>
	/// Goes through a copy of the live entities; one destroyed while the message goes round gets it
	/// no more.
	/// </summary>
	public static void Send(Message message)
	{
		foreach (Entity entity in Entity.GetLiveEntities())
		{
			if (entity != null)
			{
				entity.OnMessage(message);
			}
		}
		GameEvents.OnMessage(message);
	}
}
