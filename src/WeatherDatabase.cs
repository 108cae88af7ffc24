/*
 * Builds a lookup of weather configs from a tab-separated table, keyed by its Id column, and
 * answers GetConfig from it. ParseConfig has to run before GetConfig finds anything; an unknown id
 * logs a warning and yields WeatherConfig.Invalid, whose effect list is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeatherDatabase : IDatabase
{
	private Dictionary<string, WeatherConfig> _weatherDatabase = new Dictionary<string, WeatherConfig>();

	public string GetConfigName()
	{
		return "Weather";
	}

	/// <summary>
	/// Effects is a JSON array of WeatherEffect names; unknown names are left out.
	/// </summary>
	public void ParseConfig(string config)
	{
		// Each parse starts from an empty dictionary, so ids from an earlier config do not survive
		// a reparse.
		_weatherDatabase = new Dictionary<string, WeatherConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			if (id == string.Empty)
			{
				continue;
			}
			WeatherConfig weather = new WeatherConfig() { Id = id, Effects = new List<WeatherEffect>() };
			ArrayList effects = MiniJsonExtensions.arrayListFromJson(csv.GetString(i, "Effects"));
			// When the cell yields no array, the weather keeps an empty effect list.
			if (effects != null)
			{
				foreach (object name in effects)
				{
					WeatherEffect effect = EnumUtil.Parse((string)name, WeatherEffect.Invalid, true);
					if (effect != WeatherEffect.Invalid)
					{
						weather.Effects.Add(effect);
					}
				}
			}
			// A later row with the same id replaces the earlier one.
			_weatherDatabase[id] = weather;
		}
	}

	public WeatherConfig GetConfig(string weatherId)
	{
		if (_weatherDatabase.ContainsKey(weatherId))
		{
			return _weatherDatabase[weatherId];
		}
		Debug.LogWarning("Weather Database doesn't have configuration for weatherId: " + weatherId);
		return WeatherConfig.Invalid;
	}
}
