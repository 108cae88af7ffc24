/// <summary>
/// The weather shown at a location. Clear is plain weather; Invalid means "no preference".
/// </summary>
public enum WeatherEffect
{
	Invalid = -1,
	Clear,
	Rain,
	Storm,
	Snow,
	Heat
}
