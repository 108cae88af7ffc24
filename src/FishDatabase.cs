/*
 * Turns a tab-separated table into fish configs kept by id, which every lookup then reads.
 * ParseConfig has to run before any lookup, and each call replaces the whole table. An unknown id
 * gives FishConfig.Invalid with a warning instead of throwing, so callers check IsValid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the "Fish" table; each fish takes its species from Databases.FishSpeciesDB, so species
/// are loaded first.
/// </summary>
public class FishDatabase : IDatabase
{
	private Dictionary<string, FishConfig> _fishDatabase = new Dictionary<string, FishConfig>();

	public string GetConfigName()
	{
		return "Fish";
	}

	public void ParseConfig(string config)
	{
		// A new dictionary on each parse, so rows from an earlier table do not linger.
		_fishDatabase = new Dictionary<string, FishConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			// Rows without an Id are skipped.
			if (id == string.Empty)
			{
				continue;
			}
			// Value and GrownValue share this loot id and differ only in amount.
			string lootId = csv.GetString(i, "LootId");
			// A duplicate Id overwrites the earlier row.
			_fishDatabase[id] = new FishConfig()
			{
				Id = id,
				LocationId = csv.GetString(i, "LocationId"),
				Rarity = (Rarity)csv.GetInt(i, "Rarity"),
				Element = EnumUtil.Parse(csv.GetString(i, "Element"), Element.None, true),
				Species = Databases.FishSpeciesDB.GetFishSpeciesConfig(csv.GetString(i, "Species")),
				Power = csv.GetFloat(i, "Power"),
				Xp = csv.GetInt(i, "Xp"),
				Length = csv.GetFloat(i, "Length"),
				Mass = csv.GetFloat(i, "Mass"),
				Value = new Inventory(lootId, csv.GetInt(i, "Value")),
				GrownValue = new Inventory(lootId, csv.GetInt(i, "GrownValue"))
			};
		}
	}

	public FishConfig GetFishConfig(string fishId)
	{
		if (_fishDatabase.ContainsKey(fishId))
		{
			return _fishDatabase[fishId];
		}
		Debug.LogWarning("Fish Database doesn't have configuration for fishId: " + fishId);
		return FishConfig.Invalid;
	}

	public string GetRandomFishId()
	{
		List<string> ids = new List<string>(_fishDatabase.Keys);
		// The integer Range excludes its maximum, so each index from 0 to Count-1 is equally
		// likely.
		return ids[Random.Range(0, ids.Count)];
	}

	/// <summary>
	/// A new list on each call, so callers may filter it in place.
	/// </summary>
	public List<FishConfig> GetAllConfigsForLocation(LocationConfig location)
	{
		return new List<FishConfig>(_fishDatabase.Values).FindAll(fc => fc.LocationId == location.Id);
	}

	public List<FishConfig> GetAllConfigsForLocationAndRarity(string locationId, Rarity rarity)
	{
		return new List<FishConfig>(_fishDatabase.Values).FindAll(fc => fc.LocationId == locationId && fc.Rarity == rarity);
	}
}
