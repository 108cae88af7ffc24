/*
 * Builds a lookup of world configs from a tab-separated table keyed by Id, reading LootId and
 * Active for each row. Rows with an empty Id are skipped, and a later duplicate id overwrites the
 * earlier one.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldDatabase : IDatabase
{
	private Dictionary<string, WorldConfig> _worldDatabase = new Dictionary<string, WorldConfig>();

	public string GetConfigName()
	{
		return "World";
	}

	public void ParseConfig(string config)
	{
		_worldDatabase = new Dictionary<string, WorldConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			if (id != string.Empty)
			{
				_worldDatabase[id] = new WorldConfig()
				{
					Id = id,
					LootId = csv.GetString(i, "LootId"),
					Active = csv.GetBool(i, "Active")
				};
			}
		}
	}

	public WorldConfig GetWorldConfig(string worldId)
	{
		if (_worldDatabase.ContainsKey(worldId))
		{
			return _worldDatabase[worldId];
		}
		Debug.LogWarning("World Database doesn't have configuration for worldId: " + worldId);
		// The fallback's Id is "invalid", so IsValid on it returns false.
		return WorldConfig.Invalid;
	}
}
