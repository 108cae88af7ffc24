using UnityEngine;

/// <summary>
/// The main menu, the world page the menu scene opens on.
/// </summary>
public class MenuMain : Menu
{
	public static MenuMain Create()
	{
		MenuMain menu = new GameObject("MenuMain").AddComponent<MenuMain>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuMainTitle");
		return menu;
	}
}
