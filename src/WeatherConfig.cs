using System.Collections.Generic;

/// <summary>
/// The weather a location can show: the effects that its special fish may call for.
/// </summary>
public struct WeatherConfig
{
	public static WeatherConfig Invalid = new WeatherConfig() { Id = "invalid", Effects = new List<WeatherEffect>() };

	public string Id;
	public List<WeatherEffect> Effects;
}
