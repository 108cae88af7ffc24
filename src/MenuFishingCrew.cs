using UnityEngine;

/// <summary>
/// The fishing crew page: the player's crew name, a line with the title of each current crew
/// tournament, which enters it when chosen, and a way back.
/// </summary>
public class MenuFishingCrew : Menu
{
	public static MenuFishingCrew Create()
	{
		MenuFishingCrew menu = new GameObject("MenuFishingCrew").AddComponent<MenuFishingCrew>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuFishingCrewTitle");
		WidgetLocalizedText.Create(menu.transform, "CrewName").SetText(new LocalizedText("{0}", Player.Current.Tournaments.GetFishingCrewName()));
		MenuCurrentTournaments.AddTournaments(menu, TournamentFilter.FishingCrew);
		return menu;
	}
}
