using UnityEngine;

/// <summary>
/// The page of the current personal tournaments: a line with the title of each.
/// </summary>
public class MenuCurrentTournaments : Menu
{
	public static MenuCurrentTournaments Create()
	{
		MenuCurrentTournaments menu = new GameObject("MenuCurrentTournaments").AddComponent<MenuCurrentTournaments>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuCurrentTournamentsTitle");
		foreach (Tournament t in AutoSingleton<TournamentManager>.Instance.GetCurrentTournaments(TournamentFilter.Personal))
		{
			WidgetLocalizedText.Create(menu.transform, t.Config.Id).SetText(t.GetTitle());
		}
		return menu;
	}
}
