/*
 * Holds the loot configs read from the tab-separated Loot table, keyed by id, with constants for
 * the loot ids that code refers to directly. ParseConfig rebuilds the table, and GetLootConfig
 * returns one config, or LootConfig.Invalid with a warning when the id is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class LootDatabase : IDatabase
{
	public const string LOOT_COIN_ID = "lootCoin";
	public const string LOOT_CASH_ID = "lootCash";
	public const string LOOT_CANDY_ID = "lootCandy";
	public const string LOOT_CANDY_THANKSGIVING_ID = "lootCandyThanksgiving";
	public const string LOOT_CANDY_CHRISTMAS_ID = "lootCandyChristmas";
	public const string LOOT_CANDY_VALENTINE_ID = "lootCandyValentine";
	public const string LOOT_CANDY_QUARRY_ID = "lootCandyQuarry";
	public const string LOOT_TOURNAMENT_MEDAL_ID = "lootTournamentMedal";
	public const string LOOT_XP_ID = "lootXP";

	private Dictionary<string, LootConfig> _lootDatabase = new Dictionary<string, LootConfig>();

	public string GetConfigName()
	{
		return "Loot";
	}

	public void ParseConfig(string config)
	{
		// A fresh dictionary on each parse, so rows that are gone from the new table do not
		// survive a reparse.
		_lootDatabase = new Dictionary<string, LootConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			// Rows with an empty id are skipped, and a repeated id keeps its last row.
			if (id != string.Empty)
			{
				_lootDatabase[id] = new LootConfig()
				{
					Id = id,
					ConversionLootId = csv.GetString(i, "ConversionLootId"),
					ConversionRate = csv.GetFloat(i, "ConversionRate")
				};
			}
		}
	}

	public LootConfig GetLootConfig(string lootId)
	{
		if (_lootDatabase.ContainsKey(lootId))
		{
			return _lootDatabase[lootId];
		}
		Debug.LogWarning("Loot Database doesn't have configuration for lootId: " + lootId);
		return LootConfig.Invalid;
	}
}
