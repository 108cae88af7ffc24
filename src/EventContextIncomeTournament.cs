/// <summary>
/// Income from a tournament reward.
/// </summary>
public class EventContextIncomeTournament : EventContextIncome
{
	public EventContextIncomeTournament() : base(EventContextAction.tournamentReward)
	{
	}
}
