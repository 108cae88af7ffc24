using UnityEngine;

/// <summary>
/// The object of the first scene: it loads the databases and the player, logs in to the game
/// server, brings up the managers that run all game long and shows the main menu.
/// </summary>
public class Boot : MonoBehaviour
{
	[SerializeField] private string _username = "Player";

	private void Start()
	{
		Databases.Load();
		_ = Player.Current;
		AutoSingleton<BackendManager>.Instance.Login(_username, OnLoggedIn);
	}

	private void OnLoggedIn()
	{
		// Each manager makes itself on first use and keeps itself across scene loads.
		_ = AutoSingleton<GameNotificationManager>.Instance;
		_ = AutoSingleton<TournamentManager>.Instance;
		_ = AutoSingleton<PlayerGameUpdateManager>.Instance;
		_ = AutoSingleton<InputManager>.Instance;
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMenu(LoadConfigMenu.NextMenuPage.world));
	}
}
