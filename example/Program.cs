using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part for one play of the game and prints what happens: it registers the
/// scenes the game loads, boots the game, then plays a session as a player would (a cast, a bite,
/// the catch) and quits to the menu.
/// </summary>
public static class Program
{
	private const string LocationId = "world1_1";
	private const int MaxFramesForBite = 3000;

	private static FishEntity _bitingFish;
	private static bool _menuShown;

	public static void Main()
	{
		UnityEngine.Random.InitState(20261214);
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "fishing-example-" + Guid.NewGuid().ToString("N"));
		RegisterScenes();
		GameEvents.MessageEvent += Print;
		GameEvents.MainMenuShownEvent += () => { _menuShown = true; Console.WriteLine("Main menu shown."); };
		GameEvents.MissionUpdatedEvent += (Mission m) => Console.WriteLine("Mission " + m.GetName() + ": " + m.GetProgressDescription());
		GameEvents.MissionCompletedEvent += (Mission m) => Console.WriteLine("Mission completed: " + m.GetName());

		SceneManager.LoadScene("Boot");
		EngineHost.Frames(3);
		Console.WriteLine("Logged in as " + AutoSingleton<BackendManager>.Instance.Credentials.GetUsername() + "; menu shown: " + _menuShown);

		LocationConfig location = Databases.LocationDB.GetLocationConfig(LocationId);
		GameParams gameParams = new GameParams(location);
		for (int i = 0; i < 6; i++)
		{
			gameParams.AddFish(Rating.None);
		}
		Console.WriteLine("Starting a session at " + location.Id + " with " + gameParams.FishCount + " fish.");
		SceneManager.LoadScene("Game");
		EngineHost.Frame();
		Singleton<GameManager>.Instance.Setup(new GameConfig(location, gameParams));
		EngineHost.Frames(2);

		FisherEntity fisher = UnityEngine.Object.FindObjectOfType<FisherEntity>();
		HookEntity hook = UnityEngine.Object.FindObjectOfType<HookEntity>();
		Console.WriteLine("Casting with " + hook.Bait.GearId + ".");
		Message.Send(new MessageLineCast(fisher, null, new Vector2(0.6f, 0.8f), 1f));
		Message.Send(new MessageHookShot(fisher, hook, new Vector2(3f, 4f)));
		for (int frame = 0; frame < MaxFramesForBite && _bitingFish == null; frame++)
		{
			EngineHost.Frame();
		}

		if (_bitingFish != null)
		{
			EngineHost.Frames(50);
			Console.WriteLine("Reeling in the " + _bitingFish.Config.Id + ".");
			Message.Send(new MessageCatchedEntity(fisher, _bitingFish));
		}
		else
		{
			Console.WriteLine("No bite in " + (MaxFramesForBite * EngineHost.FrameTime) + " seconds.");
		}
		EngineHost.Frame();

		_menuShown = false;
		Singleton<GameManager>.Instance.Quit();
		EngineHost.Frames(2);
		Console.WriteLine("Back at the menu: " + _menuShown + "; coins: " + Player.Current.Loot.GetLootAmount(LootDatabase.LOOT_COIN_ID));
	}

	/// <summary>
	/// What each scene holds, built as the scene would build it: objects with their serialized
	/// fields set before they wake.
	/// </summary>
	private static void RegisterScenes()
	{
		EngineHost.RegisterScene("Boot", () => new GameObject("Boot").AddComponent<Boot>());
		EngineHost.RegisterScene("Menu", () =>
		{
			new GameObject("CameraGUI").AddComponent<CameraGUI>();
			new GameObject("MenuContainer").AddComponent<MenuContainer>();
		});
		EngineHost.RegisterScene("Game", () =>
		{
			GameObject go = new GameObject("GameManager");
			go.SetActive(false);
			GameManager manager = go.AddComponent<GameManager>();
			EngineHost.SetField(manager, "_camera", new GameObject("GameCamera").AddComponent<GameCameraController>());
			EngineHost.SetField(manager, "_pictureCamera", new GameObject("PictureCamera").AddComponent<PictureCamera>());
			EngineHost.SetField(manager, "_hud", new GameObject("GameHud").AddComponent<GameHud>());
			EngineHost.SetField(manager, "_sharePicture", new GameObject("SharePicture").AddComponent<SharePicture>());
			go.SetActive(true);
		});
		EngineHost.RegisterScene(LocationId, () => new GameObject(LocationId).AddComponent<GameplayLocation>());
	}

	private static void Print(Message message)
	{
		FishEntity fish = message.From as FishEntity;
		if (message is MessageFishSpawned)
		{
			Console.WriteLine("Spawned " + fish.Config.Id + " (rating " + fish.Profile.GetRating() + ") at " + fish.Position + ".");
		}
		else if (message is MessageEntitySay && fish != null)
		{
			Console.WriteLine("  " + fish.Config.Id + ": \"" + ((MessageEntitySay)message).Text + "\"");
		}
		else if (message is MessageFishBite && fish != null && message.To is HookEntity)
		{
			_bitingFish = fish;
			Console.WriteLine("The " + fish.Config.Id + " bites the hook!");
		}
		else if (message is MessageCatchedEntity)
		{
			FishEntity caught = (FishEntity)message.To;
			Console.WriteLine("Caught a " + caught.Config.Id + ", " + caught.Profile.GetLength().ToString("0.0") + " long, worth " + caught.Profile.GetSellingPrice().Amount + " " + caught.Profile.GetSellingPrice().LootId + ".");
		}
	}
}
