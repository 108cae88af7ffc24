/// <summary>
/// Gear power kinds; invalid is -1, and cast through xp take 0 to 6.
/// </summary>
public enum GearPowerType
{
	invalid = -1,
	cast,
	length,
	power,
	powerWorld,
	speed,
	value,
	xp
}
