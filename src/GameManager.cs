/*
 * Runs one fishing session. Setup stores the GameConfig, starts the sound, effects, powerup and
 * mission singletons, and loads the location scene additively. When the location-loaded event
 * arrives, OnLocationLoaded sets up the location, time of day and weather, creates the boat and
 * then the fisher on it, aims the cameras and sends MessageGameSetup. During play, OnMessage
 * handles each catch by the fisher. Quit stops missions, leaves the location and loads the world
 * menu. Setup must run before the location is reported, because OnLocationLoaded reads Config.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager> {
	
	// Editor properties
	[SerializeField]	private GameHud				_hud = null;
	[SerializeField]	private GameCameraController	_camera = null;
	[SerializeField]	private PictureCamera			_pictureCamera = null;
	[SerializeField]	private SharePicture			_sharePicture = null;

	// Members
	private CameraFog _fog = null;
	/// <summary>
	/// Set only by OnLocationLoaded; LeaveLocation and Quit assume it is already set.
	/// </summary>
	private GameplayLocation _location;
	private BoatEntity _boat;
	/// <summary>
	/// Stays null if FisherEntity.Create fails, and OnMessage then ignores every catch.
	/// </summary>
	private FisherEntity _fisher;
	private TimeOfDayManager _timeOfDayManager;
	private LocationWeatherManager _weatherManager;
	
	// Properties
	public GameCameraController Camera {
		get { return _camera; }
	}
	
	public TimeOfDayManager TimeOfDayManager {
		get { return _timeOfDayManager; }
	}
	
	public LocationWeatherManager WeatherManager {
		get { return _weatherManager; }
	}
	
	public GameplayLocation Location {
		get { return _location; }
	}
	
	// Auto properties
	public GameConfig Config {
		get ; private set;
	}

	public PictureCamera PictureCamera
	{
		get { return _pictureCamera; }
	}

	public SharePicture SharePicture
	{
		get { return _sharePicture; }
	}

	// Events handling
	
	protected override void OnAwake ()
	{
		// Creates the time-of-day manager here so it exists before OnLocationLoaded calls its
		// Setup.
		_timeOfDayManager = gameObject.AddComponent<TimeOfDayManager>();
		gameObject.AddComponent<EntityVoiceManager>();
		base.OnAwake();
	}
	
	public void OnEnable() {
		// Handlers are attached on enable and detached on disable, so a disabled manager receives
		// neither location loads nor messages.
		GameEvents.GameplayLocationLoadedEvent	+= OnLocationLoaded;
		GameEvents.MessageEvent					+= OnMessage;
	}
	
	public void OnDisable() {
		GameEvents.GameplayLocationLoadedEvent	-= OnLocationLoaded;
		GameEvents.MessageEvent					-= OnMessage;
	}
	
	// Methods
	
	public void Setup(GameConfig config) {
		// Stored first because OnLocationLoaded and OnMessage both read Config later.
		Config = config;

		string locationId = Config.LocationConfig.Id;
		Player.Current.Progress.SetLatestLocationId(locationId);
		PrefabSingleton<AmbiantSoundManager>.Instance.Create();
		PrefabSingleton<GameSoundManager>.Instance.Create();
		PrefabSingleton<GameSpecialFXManager>.Instance.Setup(Camera);
		AutoSingleton<PowerupManager>.Instance.Create();
		AutoSingleton<MissionManager>.Instance.StartMissions(Config.LocationConfig);

		// The additive load keeps this manager's scene, and the location scene is added beside it.
		SceneManager.LoadScene(locationId, LoadSceneMode.Additive);
		// The HUD reference is optional; without it the session still starts.
		if( _hud )
		{
			_hud.Setup(Config.LocationConfig);
		}
	}

	public void LeaveLocation()
	{
		// Requires OnLocationLoaded to have run; until then _location is null.
		_location.Leave();
	}
	
	public void OnLocationLoaded(GameplayLocation location) {
		_location = location;
		// Set up before the weather manager is read, and before the boat and fisher are created in
		// it.
		_location.Setup(_camera, Config.GameParams, Config.LocationConfig);
		
		_weatherManager = _location.GetWeatherManager();
		
		// Time Of Day
		_timeOfDayManager.Setup(Config.GameParams);
		
		// Player's boat
		_boat = BoatEntity.Create(Player.Current.Gear.GetEquippedByType(GearType.boat), _location);
		// The fisher stands on the boat, so without one the game does not start.
		if (_boat == null) {
			Debug.LogWarning("Could not buy a boat");
			return;
		}
		
		// Player fisher
		_fisher = FisherEntity.Create(_camera, _boat.FisherAnchor);
		
		if (_fisher == null) {
			Debug.LogWarning("Could not load fisher");
			return;
		}
					
		// PictureCamera
		PictureCamera.GetComponent<Camera>().backgroundColor = Camera.GetComponent<Camera>().backgroundColor;
		PictureCamera.AdjustToFisherPosition(_fisher.transform.position);
		
		// The game camera follows the fisher, which is anchored to the boat.
		_camera.SetTarget(_fisher.transform);
		
		// Start the game
		Message.Send(new MessageGameSetup(null, null, Config));
	}
	
	/// <summary>
	/// A fish that the fisher lands takes the bonuses of the equipped gear before anything reads
	/// its price or XP, gives its XP, goes in the fish book, and is shown with its choices.
	/// </summary>
	private void OnMessage(Message m) {
		FishEntity fish = m.To as FishEntity;
		// Only catches sent by this session's fisher count. Other senders, targets that are not
		// fish, and the case where the fisher failed to load are ignored.
		if (m is MessageCatchedEntity && fish != null && _fisher != null && m.From == _fisher) {
			FishProfile profile = fish.Profile;
			// The current bonus is the input that the equipped gear's powers transform, so the
			// result builds on any bonus the profile already had.
			profile.BonusValue = Player.Current.Gear.ApplyPowers(GearPowerContext.GetFishValueContext(profile), profile.BonusValue);
			profile.BonusXP = Player.Current.Gear.ApplyPowers(GearPowerContext.GetFishXPContext(profile), profile.BonusXP);
			// GetXP is read after BonusXP is updated, so the awarded XP includes the gear bonus.
			Player.Current.Loot.AddLoot(LootDatabase.LOOT_XP_ID, profile.GetXP(), new EventContextIncome(EventContextAction.invalid));
			Player.Current.FishBook.AddFish(profile);
			AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(profile, Config.LocationConfig.WorldId), PopupPriority.normal);
		}
	}
	
	public void Quit() {
		// Checks IsCreated first so that Quit does not create a MissionManager only to stop it.
		if (AutoSingleton<MissionManager>.IsCreated()) {
			AutoSingleton<MissionManager>.Instance.StopMissions();
		}
		
		LeaveLocation();
		
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMenu(LoadConfigMenu.NextMenuPage.world));
	}
}
