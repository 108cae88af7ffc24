using UnityEngine;

/// <summary>
/// The fishing crew page: the player's crew name and a line with the title of each current crew
/// tournament.
/// </summary>
public class MenuFishingCrew : Menu
{
	public static MenuFishingCrew Create()
	{
		MenuFishingCrew menu = new GameObject("MenuFishingCrew").AddComponent<MenuFishingCrew>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuFishingCrewTitle");
		WidgetLocalizedText.Create(menu.transform, "CrewName").SetText(new LocalizedText("{0}", Player.Current.Tournaments.GetFishingCrewName()));
		foreach (Tournament t in AutoSingleton<TournamentManager>.Instance.GetCurrentTournaments(TournamentFilter.FishingCrew))
		{
			WidgetLocalizedText.Create(menu.transform, t.Config.Id).SetText(t.GetTitle());
		}
		return menu;
	}
}
