/// <summary>
/// Context of loot the player spends in game.
/// </summary>
public class EventContextExpense : EventContext
{
	public EventContextExpense(EventContextAction action) : base(EventContextCategory.inGameExpense, action)
	{
	}
}
