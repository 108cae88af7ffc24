/*
 * Holds the tournament mode configs read from the tab-separated Mode table, keyed by id.
 * GetModeConfig returns ModeConfig.Invalid with a warning for an unknown id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModeDatabase : IDatabase
{
	private Dictionary<string, ModeConfig> _modeDatabase = new Dictionary<string, ModeConfig>();

	public string GetConfigName()
	{
		return "Mode";
	}

	/// <summary>
	/// Rebuilds the table; rows with an empty id are skipped and a repeated id replaces the earlier
	/// row.
	/// </summary>
	public void ParseConfig(string config)
	{
		_modeDatabase = new Dictionary<string, ModeConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			if (id != string.Empty)
			{
				// A Type text that does not parse, ignoring case, becomes ModeType.invalid.
				_modeDatabase[id] = new ModeConfig
				{
					Id = id,
					LocationId = csv.GetString(i, "LocationId"),
					Type = EnumUtil.Parse(csv.GetString(i, "Type"), ModeType.invalid, true),
					BiggerIsBetter = csv.GetBool(i, "BiggerIsBetter")
				};
			}
		}
	}

	public ModeConfig GetModeConfig(string modeId)
	{
		// Checking first means a missing id logs a warning and returns Invalid rather than
		// throwing.
		if (_modeDatabase.ContainsKey(modeId))
		{
			return _modeDatabase[modeId];
		}

		Debug.LogWarning("Mode Database doesn't have configuration for modeId: " + modeId);
		return ModeConfig.Invalid;
	}
}
