/// <summary>
/// Gear slots; invalid is -1, and rod through character take 0 to 7.
/// </summary>
public enum GearType
{
	invalid = -1,
	rod,
	reel,
	line,
	bait,
	gloves,
	hat,
	boat,
	character
}
