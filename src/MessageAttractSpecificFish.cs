/*
 * Message sent between two entities that carries no data beyond its sender and target.
 */
using UnityEngine;

public class MessageAttractSpecificFish : Message 
{	
	public MessageAttractSpecificFish (Entity from, Entity to) : base (from, to) 
	{
	}
}
