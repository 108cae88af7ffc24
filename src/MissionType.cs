/// <summary>
/// One member per mission class: MissionFactory finds "Mission" + the member's name with its first
/// letter uppercased + "Factory".
/// </summary>
public enum MissionType
{
	invalid = -1,
	catchFish,
	catchFishMaxThrow,
	catchFishRarity,
	catchFishRating,
	catchFishSpecial,
	catchFishSpecific,
	sellFishAmount,
	addFishToAquariumFish
}
