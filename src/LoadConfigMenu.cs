/// <summary>
/// Loads the menu scene, which opens on the main menu; the page asked for is not kept.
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
