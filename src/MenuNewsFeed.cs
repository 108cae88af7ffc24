using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The page of the player's news of one feed type, newest first: each item shows its icon, title
/// and description, is marked read once shown, and runs its Execute when chosen; then a way back.
/// </summary>
public class MenuNewsFeed : Menu
{
	public static MenuNewsFeed Create(NewsFeedType type)
	{
		MenuNewsFeed menu = new GameObject("MenuNewsFeed").AddComponent<MenuNewsFeed>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuNewsFeedTitle");
		List<INews> feed = Player.Current.NewsFeed.GetNews().FindAll((INews n) => n.IsNewsFeedType(type));
		// News compares newest first.
		feed.Sort();
		foreach (INews news in feed)
		{
			GameObject item = new GameObject("News");
			item.transform.SetParent(menu.transform, false);
			news.GetIcon().transform.SetParent(item.transform, false);
			WidgetLocalizedText.Create(item.transform, "Title").SetText(news.GetTitle());
			WidgetLocalizedText.Create(item.transform, "Description").SetText(news.GetDescription());
			item.AddComponent<Button>().onClick.AddListener(news.Execute);
			news.Read();
		}
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "Back", "txt_menuBack", menu.Close);
		return menu;
	}
}
