/// <summary>
/// Income from a redeemed bounty.
/// </summary>
public class EventContextIncomeBounty : EventContextIncome
{
	public EventContextIncomeBounty() : base(EventContextAction.bountyRedeemed)
	{
	}
}
