/*
 * Parses a tab-separated achievements table into configs, and GetConfigs returns them in table
 * order. Each ParseConfig call replaces the previous list. Index is the row's position among the
 * non-blank rows, and skipped rows still use up a position, so indexes can have gaps.
 */
using System;
using System.Collections.Generic;

public class AchievementsDatabase : IDatabase
{
	private List<AchievementConfig> _achievements = new List<AchievementConfig>();

	public string GetConfigName()
	{
		return "Achievements";
	}

	/// <summary>
	/// Rows with an empty Id or an unknown Stat are skipped.
	/// </summary>
	public void ParseConfig(string config)
	{
		_achievements = new List<AchievementConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			StatsType stat;
			// The Stat cell matches a StatsType member ignoring case; Enum.TryParse also accepts a
			// number.
			if (id != string.Empty && Enum.TryParse(csv.GetString(i, "Stat"), true, out stat))
			{
				// An empty or unreadable Target reads as 0.
				_achievements.Add(new AchievementConfig()
				{
					AchievementId = id,
					GroupId = csv.GetString(i, "GroupId"),
					Index = i,
					Stat = stat,
					Target = csv.GetFloat(i, "Target")
				});
			}
		}
	}

	public IEnumerable<AchievementConfig> GetConfigs()
	{
		return _achievements;
	}
}
