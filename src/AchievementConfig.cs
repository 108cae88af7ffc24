using UnityEngine;

/// <summary>
/// An achievement: done once the player's general Stat reaches Target. Achievements that share a
/// GroupId are shown one at a time; Index is the order of the table.
/// </summary>
public struct AchievementConfig
{
	public string AchievementId;
	public string GroupId;
	public int Index;
	public StatsType Stat;
	public double Target;

	public GameObject GetVisual()
	{
		return ImageHelper.CreateImage(AchievementId + "Icon", ImageHelper.FailMode.useDefault);
	}
}
