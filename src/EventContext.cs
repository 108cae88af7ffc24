/// <summary>
/// Goes with an inventory change to say why it happened; the category and the action it is made
/// with are not kept, as nothing reads them.
/// </summary>
public class EventContext
{
	public EventContext(EventContextCategory category, EventContextAction action)
	{
	}
}
