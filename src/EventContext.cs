/// <summary>
/// Says why an inventory change happened: a category (income, expense, ...) and the action behind it.
/// </summary>
public class EventContext
{
	public EventContext(EventContextCategory category, EventContextAction action)
	{
	}
}
