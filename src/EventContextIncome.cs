/// <summary>
/// Context of loot the player gains in game.
/// </summary>
public class EventContextIncome : EventContext
{
	public EventContextIncome(EventContextAction action) : base(EventContextCategory.inGameIncome, action)
	{
	}
}
