/// <summary>
/// Reward kinds where invalid comes last at 4, while loot is 0 and the default.
/// </summary>
public enum FixRewardType
{
	loot,
	gear,
	boat,
	customize,
	invalid
}
