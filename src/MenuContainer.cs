/// <summary>
/// The menu scene: it opens on the main menu and opens the other menu pages through MenuManager.
/// </summary>
public class MenuContainer : AutoSingleton<MenuContainer>
{
	protected override void OnStart()
	{
		AutoSingleton<MenuManager>.Instance.Push(MenuMain.Create());
	}

	public void ShowFishingCrew()
	{
		AutoSingleton<MenuManager>.Instance.Push(MenuFishingCrew.Create());
	}

	public void ShowCurrentTournaments()
	{
		AutoSingleton<MenuManager>.Instance.Push(MenuCurrentTournaments.Create());
	}

	public void ShowNewsFeed(NewsFeedType type)
	{
		AutoSingleton<MenuManager>.Instance.Push(MenuNewsFeed.Create(type));
	}
}
