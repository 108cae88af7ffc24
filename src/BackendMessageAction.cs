/// <summary>
/// Action codes for backend messages; none is -1, so redeemRewardAction is 0.
/// </summary>
public enum BackendMessageAction
{
	none = -1,
	redeemRewardAction,
}
