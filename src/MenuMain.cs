using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu, the world page the menu scene opens on, with the button to the friends' news.
/// </summary>
public class MenuMain : Menu
{
	public static MenuMain Create()
	{
		MenuMain menu = new GameObject("MenuMain").AddComponent<MenuMain>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuMainTitle");
		WidgetLocalizedText news = WidgetLocalizedText.Create(menu.transform, "News");
		news.SetTextId("txt_menuNewsFeedTitle");
		news.gameObject.AddComponent<Button>().onClick.AddListener(() => AutoSingleton<MenuContainer>.Instance.ShowNewsFeed(NewsFeedType.friends));
		return menu;
	}
}
