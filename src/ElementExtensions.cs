public static class ElementExtensions
{
	/// <summary>
	/// Dark fish want the night and Light fish the day; other elements have no time.
	/// </summary>
	public static TimeOfDay GetTimeOfDay(this Element element)
	{
		switch (element)
		{
			case Element.Dark: return TimeOfDay.Night;
			case Element.Light: return TimeOfDay.Day;
		}
		return TimeOfDay.Invalid;
	}

	/// <summary>
	/// The element's weather (Electric storm, Fire heat, Grass rain, Ice snow) when the location's
	/// weather allows it, otherwise Clear.
	/// </summary>
	public static WeatherEffect GetWeatherEffect(this Element element, WeatherConfig weather)
	{
		WeatherEffect effect = WeatherEffect.Clear;
		switch (element)
		{
			case Element.Electric: effect = WeatherEffect.Storm; break;
			case Element.Fire: effect = WeatherEffect.Heat; break;
			case Element.Grass: effect = WeatherEffect.Rain; break;
			case Element.Ice: effect = WeatherEffect.Snow; break;
		}
		return weather.Effects.Contains(effect) ? effect : WeatherEffect.Clear;
	}
}
