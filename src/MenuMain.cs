using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu, the world page the menu scene opens on, with the buttons to the friends' news,
/// the tournaments, the fishing crew and the player's aquarium.
/// </summary>
public class MenuMain : Menu
{
	public static MenuMain Create()
	{
		MenuMain menu = new GameObject("MenuMain").AddComponent<MenuMain>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuMainTitle");
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "News", "txt_menuNewsFeedTitle", () => AutoSingleton<MenuContainer>.Instance.ShowNewsFeed(NewsFeedType.friends));
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "Tournaments", "txt_menuCurrentTournamentsTitle", () => AutoSingleton<MenuContainer>.Instance.ShowCurrentTournaments());
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "FishingCrew", "txt_menuFishingCrewTitle", () => AutoSingleton<MenuContainer>.Instance.ShowFishingCrew());
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "Aquarium", AquariumManager.PLAYER_AQUARIUM_ID, () => AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigAquarium()));
		return menu;
	}
}
