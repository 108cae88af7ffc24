/// <summary>
/// Gear power contexts; attribute is 0 and so the default value.
/// </summary>
public enum GearPowerContextType
{
	attribute,
	xp,
	value
}
