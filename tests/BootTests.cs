using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class BootTests
{
	[Fact]
	public void BootShowsTheMenuWithTheManagersUpAndLoggedIn()
	{
		TestGame.Reset();
		TestGame.RegisterScenes();
		bool menuShown = false;
		System.Action onShown = () => menuShown = true;
		GameEvents.MainMenuShownEvent += onShown;
		try
		{
			SceneManager.LoadScene("Boot");
			// Three frames must be enough for Boot to hand over to Menu and raise the shown event.
			EngineHost.Frames(3);
		}
		finally
		{
			GameEvents.MainMenuShownEvent -= onShown;
		}

		Assert.True(menuShown);
		Assert.Equal(new[] { "Menu" }, EngineHost.LoadedScenes);
		Assert.True(AutoSingleton<GameNotificationManager>.IsCreated());
		Assert.True(AutoSingleton<TournamentManager>.IsCreated());
		Assert.True(AutoSingleton<PlayerGameUpdateManager>.IsCreated());
		Assert.True(AutoSingleton<InputManager>.IsCreated());
		// Logging in as "Player" must also leave a matching account on GameServerHost.
		Assert.Equal("Player", AutoSingleton<BackendManager>.Instance.Credentials.GetUsername());
		Assert.NotNull(GameServer.GameServerHost.FindAccount("Player"));
		Assert.NotEmpty(Player.Current.Tournaments.GetCurrentTournaments());
	}
}
