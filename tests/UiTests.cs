/*
 * Checks UI components and managers: aquarium titles, escape handling, menu stacking, loot flight
 * to vacuum points, layout sizing, touch blocking and the world icon's animation. Each test resets
 * the game, builds the objects it needs by hand or through a registered scene, advances EngineHost
 * frames and asserts on the result. Handlers attached to GameEvents are removed in finally blocks,
 * because the "Game" collection shares this state with the other tests.
 */
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class UiTests
{
	[Fact]
	public void AquariumHudTitlesOwnAndFriendAquariums()
	{
		TestGame.Reset();
		RegisterAquarium("Aquarium");
		// A friend's aquarium is titled with the name in its config, an empty name falls back to
		// "Friend's aquarium", and the default config gives the player's own title.
		Assert.Equal("Bob's aquarium", Load(new LoadConfigAquarium("v9", "Bob")));
		Assert.Equal("Friend's aquarium", Load(new LoadConfigAquarium("v9", "")));
		Assert.Equal("My aquarium", Load(new LoadConfigAquarium()));
	}

	[Fact]
	public void EscapeClosesTheTopPopupElseQuitsTheAquariumWhenNothingLoads()
	{
		TestGame.Reset();
		TestGame.RegisterScenes();
		RegisterAquarium("Aquarium");
		// ToString is called only to create these singletons before the load and the key presses.
		AutoSingleton<InputManager>.Instance.ToString();
		AutoSingleton<PopupManager>.Instance.ToString();
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigAquarium());
		Escape();
		AutoSingleton<PopupManager>.Instance.Push(PopupCheatList.Create("Popup"), PopupPriority.normal);
		// With a popup open, Escape must close it and leave the Aquarium scene loaded.
		Escape();
		Assert.Equal(new[] { "Aquarium" }, EngineHost.LoadedScenes);
		Assert.Equal(0, AutoSingleton<PopupManager>.Instance.Count);
		// With no popup left, Escape must leave the aquarium for the Menu scene.
		Escape();
		Assert.Equal(new[] { "Menu" }, EngineHost.LoadedScenes);
	}

	[Fact]
	public void MenusOpenAtOnceOnACanvasAFrameLaterAndCloseByPopping()
	{
		TestGame.Reset();
		int shown = 0;
		Action onShown = () => shown++;
		GameEvents.MainMenuShownEvent += onShown;
		new GameObject("CameraGUI").AddComponent<CameraGUI>();
		MenuMain main = MenuMain.Create();
		AutoSingleton<MenuManager>.Instance.Push(main);
		Menu page = new GameObject("Page").AddComponent<Menu>();
		SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
		sprite.transform.parent = page.transform;
		AutoSingleton<MenuManager>.Instance.Push(page);
		// A pushed menu is not parented right away, and one frame puts it on a canvas.
		Assert.False(page.IsOpening);
		Assert.Null(page.transform.parent);
		EngineHost.Frame();
		Canvas canvas = page.transform.parent.GetComponent<Canvas>();
		// The page sits one level above the main menu, and its child sprite gets the same sorting
		// order.
		Assert.Equal(1, canvas.sortingOrder);
		Assert.Equal(1, sprite.sortingOrder);
		Assert.Same(GameObject.Find("CameraGUI").GetComponent<Camera>(), canvas.worldCamera);
		Assert.False(main.gameObject.activeInHierarchy);

		try
		{
			page.Close();
		}
		finally
		{
			GameEvents.MainMenuShownEvent -= onShown;
		}
		// Closing destroys the page and its canvas, and Unity's == treats destroyed objects as
		// null. The main menu comes back, and the shown event has fired twice, once on the first
		// push and once on the return.
		Assert.True(page == null && canvas == null);
		Assert.True(main.gameObject.activeInHierarchy);
		Assert.Equal(2, shown);
	}

	[Fact]
	public void LootFliesToTheVacuumPointOfItsId()
	{
		TestGame.Reset();
		ParticleSystem coins = VacuumPoint("lootCoin", new Vector3(3f, 2f, 0f));
		ParticleSystem cash = VacuumPoint("lootCash", new Vector3(-3f, 2f, 0f));
		int collected = 0;
		Action<string> onCollected = (string id) => collected++;
		GameEvents.LootCollectedEvent += onCollected;
		try
		{
			LootSpawner.Create("lootCoin").Trigger(10);
			LootSpawner.Create("lootXP").Trigger(10);
			EngineHost.Frame();
			// After one frame, the coin and XP spawners together have made three visuals.
			Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<LootItemVisual>().Length);
			EngineHost.Frames(500);
		}
		finally
		{
			GameEvents.LootCollectedEvent -= onCollected;
		}
		Assert.Equal(3, collected);
		// Only the coin point receives particles, and after 500 frames no MenuCanvas is left.
		Assert.Equal(15, coins.particleCount);
		Assert.Equal(0, cash.particleCount);
		Assert.Null(UnityEngine.Object.FindObjectOfType<MenuCanvas>());
	}

	[Fact]
	public void LayoutsSizeFromTheirRects()
	{
		TestGame.Reset();
		GridSizeFitter fitter = new GameObject("Grid").AddComponent<GridSizeFitter>();
		GridLayoutGroup grid = fitter.GetComponent<GridLayoutGroup>();
		grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
		grid.constraintCount = 3;
		fitter.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 80f);
		EngineHost.Frame();
		// A 300 by 80 rect with three fixed columns gives cells of 100 by 80.
		Assert.Equal(new Vector2(100f, 80f), grid.cellSize);
		grid.startAxis = GridLayoutGroup.Axis.Vertical;
		grid.constraint = GridLayoutGroup.Constraint.FixedRowCount;
		fitter.GetComponent<RectTransform>().sizeDelta = new Vector2(300f, 120f);
		EngineHost.Frame();
		// Filling vertically with a fixed row count of three over a height of 120 gives cells of
		// 300 by 40.
		Assert.Equal(new Vector2(300f, 40f), grid.cellSize);

		RectTransform parent = new GameObject("Parent").AddComponent<RectTransform>();
		parent.sizeDelta = new Vector2(200f, 120f);
		LayoutAspectRatio square = new GameObject("Square").AddComponent<LayoutAspectRatio>();
		square.transform.parent = parent;
		LayoutElement layout = square.GetComponent<LayoutElement>();
		// Under a 200 by 120 parent, the square's minimum and preferred sizes are all 120.
		Assert.Equal(new[] { 120f, 120f, 120f, 120f }, new[] { layout.minWidth, layout.minHeight, layout.preferredWidth, layout.preferredHeight });
		RectTransform flat = new GameObject("Flat").AddComponent<RectTransform>();
		flat.sizeDelta = new Vector2(90f, 0f);
		square.transform.parent = flat;
		// Reparenting updates the layout at once, with no frame: under a 90 by 0 parent the
		// minimum height becomes 90.
		Assert.Equal(90f, layout.minHeight);
	}

	[Fact]
	public void InputBlockingButtonBlocksTouchesOnlyWhilePressed()
	{
		TestGame.Reset();
		InputBlockingButton button = new GameObject("Button").AddComponent<InputBlockingButton>();
		InputManager input = AutoSingleton<InputManager>.Instance;
		button.OnPointerDown(null);
		Assert.False(input.IsTouchInputEnabled);
		button.OnPointerUp(null);
		Assert.True(input.IsTouchInputEnabled);
		// When touch was already off before the press, the release must leave it off, so the
		// button gives back the earlier state instead of forcing it on.
		input.IsTouchInputEnabled = false;
		button.OnPointerDown(null);
		button.OnPointerUp(null);
		Assert.False(input.IsTouchInputEnabled);
	}

	[Fact]
	public void FantasyWorldIconAnimatesUntilTheWorldIsVisited()
	{
		TestGame.Reset();
		WorldConfig world = Databases.WorldDB.GetWorldConfig("world2");
		IconFantasyWorld icon = new GameObject("Icon").AddComponent<Animator>().gameObject.AddComponent<IconFantasyWorld>();
		icon.Setup(world);
		Assert.True(icon.GetComponent<Animator>().enabled);
		Preference.SetHashtable("Player", new Hashtable { { "Tutorials", new Hashtable { { "SpecialWorldsVisited", new ArrayList { "world2" } } } } });
		SystemEvents.OnPreferenceOverridden();
		// Setup must be called again to see the visited world and stop the animator.
		icon.Setup(world);
		Assert.False(icon.GetComponent<Animator>().enabled);
	}

	/// <summary>
	/// The aquarium or museum scene: the HUD with its title, and the manager.
	/// </summary>
	internal static void RegisterAquarium(string scene)
	{
		EngineHost.RegisterScene(scene, () =>
		{
			GameObject go = new GameObject("AquariumHud");
			go.SetActive(false);
			EngineHost.SetField(go.AddComponent<AquariumHud>(), "_title", WidgetLocalizedText.Create(go.transform, "Title"));
			go.SetActive(true);
			new GameObject("AquariumManager").AddComponent<AquariumManager>();
		});
	}

	internal static string Load(LoadConfig config)
	{
		AutoSingleton<LoadingManager>.Instance.Load(config);
		// One frame is enough for the load to build the scene and set the HUD title that is read
		// next.
		EngineHost.Frame();
		return GameObject.Find("Title").GetComponent<TextMeshProUGUI>().text;
	}

	private static void Escape()
	{
		EngineHost.PressKey(KeyCode.Escape);
		// Two frames give the key press time to be handled and its effects to settle.
		EngineHost.Frames(2);
	}

	private static ParticleSystem VacuumPoint(string lootId, Vector3 position)
	{
		LootVacuumPoint point = new GameObject("Vacuum " + lootId).AddComponent<LootVacuumPoint>();
		point.transform.position = position;
		point.SetLootId(lootId);
		ParticleSystem particles = point.gameObject.AddComponent<ParticleSystem>();
		// The particle system is put into the point's private field and returned so that the test
		// can count the particles that arrive.
		EngineHost.SetField(point, "_particles", particles);
		return particles;
	}
}
