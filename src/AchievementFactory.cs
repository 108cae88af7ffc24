using System.Collections;

/// <summary>
/// Makes achievements: restored from a save, or new from a config.
/// </summary>
public class AchievementFactory
{
	/// <summary>
	/// Restores a saved achievement; null when its id is not in the achievements database.
	/// </summary>
	public static Achievement Create(Hashtable data)
	{
		string id = JsonUtil.ExtractString(data, "Id", string.Empty);
		foreach (AchievementConfig config in Databases.AchievementsDB.GetConfigs())
		{
			if (config.AchievementId == id)
			{
				return new Achievement(config, JsonUtil.ExtractBool(data, "IsCompleted", false), JsonUtil.ExtractBool(data, "IsClaimed", false));
			}
		}
		return null;
	}

	public static Achievement Create(AchievementConfig config)
	{
		return new Achievement(config, false, false);
	}
}
