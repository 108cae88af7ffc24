using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one play of the game and prints what happens: it registers the
/// scenes the game loads, boots the game, then plays a session as a player would (a cast, a bite,
/// the catch) and quits to the menu.
/// </summary>
public static class Program
{
	private const string LocationId = "world1_1";
	private const int MaxFramesForBite = 500;
	private const int MaxFramesForReel = 3000;
	private const int MaxCasts = 20;

	private static FishEntity _bitingFish;
	private static bool _menuShown;
	private static bool _landed;
	private static bool _caught;
	private static bool _sold;
	/// <summary>
	/// A point of the screen (in pixels) up and to the right of the fisher, whom the camera keeps
	/// in the middle of its 1280 by 720 view.
	/// </summary>
	private static readonly Vector2 CastPoint = new Vector2(900f, 620f);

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

		int caught = 0;
		for (int cast = 0; cast < MaxCasts && caught < 2; cast++)
		{
			caught += FishOnce() ? 1 : 0;
		}

		_menuShown = false;
		Singleton<GameManager>.Instance.Quit();
		EngineHost.Frames(2);
		Console.WriteLine("Back at the menu: " + _menuShown + "; coins: " + Player.Current.Loot.GetLootAmount(LootDatabase.LOOT_COIN_ID));
		EngineHost.Quit();
		Console.WriteLine("Quit; the profile is saved in " + EngineHost.DataPath + ".");
	}

	/// <summary>
	/// A player's touches: one released up and to the right of the boat casts; holding a touch
	/// reels in, once a fish bites or when none has for a while, until the game lands the hook.
	/// True when a fish was caught.
	/// </summary>
	private static bool FishOnce()
	{
		_bitingFish = null;
		_landed = false;
		_caught = false;
		EngineHost.Press(CastPoint);
		EngineHost.Release();
		for (int frame = 0; frame < MaxFramesForBite && _bitingFish == null; frame++)
		{
			EngineHost.Frame();
		}
		Console.WriteLine(_bitingFish == null ? "No bite in " + (MaxFramesForBite * EngineHost.FrameTime) + " seconds: reeling in." : "Reeling in the " + _bitingFish.Config.Id + ".");
		EngineHost.Press(CastPoint);
		for (int frame = 0; frame < MaxFramesForReel && !_landed; frame++)
		{
			EngineHost.Frame();
		}
		EngineHost.Release();
		EngineHost.Frame();
		if (_caught)
		{
			// The caught fish's popup: sell the first, keep the next in the aquarium.
			string choice = _sold ? "Aquarium" : "Sell";
			EngineHost.Click(GameObject.Find(choice).GetComponent<Button>());
			Console.WriteLine("Chose " + choice + ": " + Player.Current.Loot.GetLootAmount(LootDatabase.LOOT_COIN_ID) + " coins, " + Player.Current.Loot.GetLootAmount(LootDatabase.LOOT_XP_ID) + " XP, " + Player.Current.Aquarium.GetAquarium().Fish.Count + " fish in the aquarium.");
			_sold = true;
		}
		return _caught;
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
			new GameObject("CameraGUI").AddComponent<CameraGUI>();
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
		else if (message is MessageCatchNothing || message is MessageLineBreak)
		{
			_landed = true;
			Console.WriteLine(message is MessageLineBreak ? "The line breaks." : "Nothing on the hook.");
		}
		else if (message is MessageLineCast)
		{
			Console.WriteLine("Cast at power " + ((MessageLineCast)message).Power.ToString("0.00") + ".");
		}
		else if (message is MessageCatchedEntity)
		{
			_landed = true;
			_caught = true;
			FishEntity caught = (FishEntity)message.To;
			Console.WriteLine("Caught a " + caught.Config.Id + ", " + caught.Profile.GetLength().ToString("0.0") + " long, worth " + caught.Profile.GetSellingPrice().Amount + " " + caught.Profile.GetSellingPrice().LootId + ".");
		}
	}
}
