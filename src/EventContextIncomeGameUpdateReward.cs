/// <summary>
/// Income from the one-time reward given after a game update.
/// </summary>
public class EventContextIncomeGameUpdateReward : EventContextIncome
{
	public EventContextIncomeGameUpdateReward() : base(EventContextAction.gameUpdate)
	{
	}
}
