/// <summary>
/// Lists the missions of the player's current location; picking one completes and claims it.
/// </summary>
public class CheatMissions
{
	/// <summary>
	/// Mission.ForceComplete works only once this is on.
	/// </summary>
	public bool Enabled { get; private set; }

	public void ShowMenu()
	{
		Enabled = true;
		LocationConfig location = Databases.LocationDB.GetLocationConfig(Player.Current.Progress.GetLatestLocationId());
		PopupCheatList popup = PopupCheatList.Create("Missions");
		foreach (Mission mission in Player.Current.Progress.GetMissions(location))
		{
			popup.AddItem(mission.GetName(), mission.ForceComplete);
		}
		AutoSingleton<PopupManager>.Instance.Push(popup, PopupPriority.immediate);
	}
}
