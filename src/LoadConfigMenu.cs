/// <summary>
/// Loads the menu scene, opening on the given page.
/// </summary>
public class LoadConfigMenu : LoadConfig
{
	public enum NextMenuPage
	{
		world
	}

	public LoadConfigMenu(NextMenuPage page) : base("Menu")
	{
	}
}
