using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The page of the current personal tournaments: a line with the title of each, which enters it
/// when chosen, and a way back.
/// </summary>
public class MenuCurrentTournaments : Menu
{
	public static MenuCurrentTournaments Create()
	{
		MenuCurrentTournaments menu = new GameObject("MenuCurrentTournaments").AddComponent<MenuCurrentTournaments>();
		WidgetLocalizedText.Create(menu.transform, "Title").SetTextId("txt_menuCurrentTournamentsTitle");
		AddTournaments(menu, TournamentFilter.Personal);
		return menu;
	}

	/// <summary>
	/// A line for each current tournament of the filter: one not entered yet is a button that
	/// enters it (for its fee, and for a crew tournament with the player's crew), and is a button no
	/// more once entered. Then the button back.
	/// </summary>
	public static void AddTournaments(Menu menu, TournamentFilter filter)
	{
		TournamentManager manager = AutoSingleton<TournamentManager>.Instance;
		foreach (Tournament t in manager.GetCurrentTournaments(filter))
		{
			WidgetLocalizedText line = WidgetLocalizedText.Create(menu.transform, t.Config.Id);
			line.SetText(t.GetTitle());
			if (!t.IsEntered)
			{
				Button button = line.gameObject.AddComponent<Button>();
				button.onClick.AddListener(() => manager.EnterRankedTournament(t, () => button.enabled = false, null));
			}
		}
		WidgetLocalizedText.CreateButton<Button>(menu.transform, "Back", "txt_menuBack", menu.Close);
	}
}
