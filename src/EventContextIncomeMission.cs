/// <summary>
/// Income from a redeemed mission.
/// </summary>
public class EventContextIncomeMission : EventContextIncome
{
	public EventContextIncomeMission() : base(EventContextAction.missionRedeemed)
	{
	}
}
