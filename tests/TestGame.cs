using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// What the tests do in the engine's place: a clean start, the scenes the game loads, a session.
/// </summary>
public static class TestGame
{
	/// <summary>
	/// No objects, an empty server, a seeded random and a new player with nothing saved.
	/// </summary>
	public static Player Reset(int seed = 1)
	{
		EngineHost.Reset();
		GameServerHost.Reset();
		UnityEngine.Random.InitState(seed);
		// Makes the player first, so that it hears the override below.
		_ = Player.Current;
		Preference.Data().Clear();
		SystemEvents.OnPreferenceOverridden();
		return Player.Current;
	}

	public static void RegisterScenes()
	{
		EngineHost.RegisterScene("Boot", () => new GameObject("Boot").AddComponent<Boot>());
		EngineHost.RegisterScene("Menu", () =>
		{
			new GameObject("CameraGUI").AddComponent<CameraGUI>();
			new GameObject("MenuContainer").AddComponent<MenuContainer>();
		});
		EngineHost.RegisterScene("Game", () =>
		{
			new GameObject("CameraGUI").AddComponent<CameraGUI>();
			GameObject go = new GameObject("GameManager");
			go.SetActive(false);
			GameManager manager = go.AddComponent<GameManager>();
			EngineHost.SetField(manager, "_camera", new GameObject("GameCamera").AddComponent<GameCameraController>());
			EngineHost.SetField(manager, "_pictureCamera", new GameObject("PictureCamera").AddComponent<PictureCamera>());
			go.SetActive(true);
		});
		EngineHost.RegisterScene("world1_1", () => new GameObject("world1_1").AddComponent<GameplayLocation>());
	}

	/// <summary>
	/// The game scene, then GameManager.Setup at the location with these fish, then the frames
	/// until the location has been set up.
	/// </summary>
	public static GameManager StartSession(GameParams gameParams)
	{
		RegisterScenes();
		SceneManager.LoadScene("Game");
		EngineHost.Frame();
		GameManager manager = Singleton<GameManager>.Instance;
		manager.Setup(new GameConfig(gameParams.Location, gameParams));
		EngineHost.Frames(2);
		return manager;
	}

	/// <summary>
	/// Clicks the button on the object of that name.
	/// </summary>
	public static void Click(string name)
	{
		EngineHost.Click(GameObject.Find(name).GetComponent<UnityEngine.UI.Button>());
	}

	public static GameParams Params(params string[] fishIds)
	{
		GameParams gameParams = new GameParams(Databases.LocationDB.GetLocationConfig("world1_1"));
		foreach (string id in fishIds)
		{
			gameParams.AddFish(Databases.FishDB.GetFishConfig(id), Rating.C);
		}
		return gameParams;
	}
}
