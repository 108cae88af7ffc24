/// <summary>
/// Lists every fish of the database; picking one shows its details.
/// </summary>
public class CheatFish
{
	public void ShowMenu()
	{
		PopupCheatList popup = PopupCheatList.Create("Fish");
		foreach (LocationConfig location in Databases.LocationDB.GetAvailableLocationConfigs(int.MaxValue))
		{
			foreach (FishConfig config in Databases.FishDB.GetAllConfigsForLocation(location))
			{
				popup.AddItem(new LocalizedText(config.GetName()), () => AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(config), PopupPriority.immediate));
			}
		}
		AutoSingleton<PopupManager>.Instance.Push(popup, PopupPriority.immediate);
	}
}
