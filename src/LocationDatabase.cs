/*
 * Holds the location configs read from a tab-separated table, keyed by id. ParseConfig rebuilds
 * the table, GetLocationConfig looks up one id and falls back to LocationConfig.Invalid with a
 * warning, and GetAvailableLocationConfigs filters the configs by unlock Index.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocationDatabase : IDatabase
{
	private Dictionary<string, LocationConfig> _locationDatabase = new Dictionary<string, LocationConfig>();

	public string GetConfigName()
	{
		return "Location";
	}

	public void ParseConfig(string config)
	{
		_locationDatabase = new Dictionary<string, LocationConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			// Rows with an empty id are skipped, and a repeated id replaces the earlier row,
			// because the indexer assigns rather than adds.
			if (id != string.Empty)
			{
				_locationDatabase[id] = new LocationConfig()
				{
					Id = id,
					WorldId = csv.GetString(i, "WorldId"),
					WeatherId = csv.GetString(i, "WeatherId"),
					Index = csv.GetInt(i, "Index")
				};
			}
		}
	}

	public LocationConfig GetLocationConfig(string locationId)
	{
		if (_locationDatabase.ContainsKey(locationId))
		{
			return _locationDatabase[locationId];
		}
		Debug.LogWarning("Location Database doesn't have configuration for locationId: " + locationId);
		return LocationConfig.Invalid;
	}

	/// <summary>
	/// Every location up to the given unlock index, that one included.
	/// </summary>
	public List<LocationConfig> GetAvailableLocationConfigs(int index)
	{
		// The list is not sorted by Index. For example, index 2 keeps the locations with Index 0,
		// 1 and 2.
		return new List<LocationConfig>(_locationDatabase.Values).FindAll(lc => lc.Index <= index);
	}
}
