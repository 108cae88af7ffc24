/*
 * Holds one instance of each config database in static properties, which stay null until Load
 * fills them; Boot calls Load first in its Start. Load builds each database, gives it the text of
 * the resource named by its own GetConfigName, and stores it, in a fixed order because some
 * parsers read databases set earlier.
 */
using UnityEngine;

/// <summary>
/// Every config database of the game, loaded from the resources folder by Load().
/// </summary>
public static class Databases
{
	public static FishSpeciesDatabase FishSpeciesDB { get; private set; }
	public static FishDatabase FishDB { get; private set; }
	public static WorldDatabase WorldDB { get; private set; }
	public static LocationDatabase LocationDB { get; private set; }
	public static LootDatabase LootDB { get; private set; }
	public static WeatherDatabase WeatherDB { get; private set; }
	public static GearDatabase GearDB { get; private set; }
	public static GearPowerDatabase GearPowerDB { get; private set; }
	public static MissionDatabase MissionDB { get; private set; }
	public static ModeDatabase ModeDB { get; private set; }
	public static TournamentDatabase TournamentDB { get; private set; }
	public static AchievementsDatabase AchievementsDB { get; private set; }
	public static KeyValueDatabase KeyValueDB { get; private set; }
	public static FishingCrewNameDatabase FishingCrewNameDB { get; private set; }

	/// <summary>
	/// Creates every database and parses its table. Species come before fish and locations before
	/// missions, since those parsers read them.
	/// </summary>
	public static void Load()
	{
		FishSpeciesDB = Load(new FishSpeciesDatabase());
		FishDB = Load(new FishDatabase());
		WorldDB = Load(new WorldDatabase());
		LocationDB = Load(new LocationDatabase());
		LootDB = Load(new LootDatabase());
		WeatherDB = Load(new WeatherDatabase());
		GearDB = Load(new GearDatabase());
		GearPowerDB = Load(new GearPowerDatabase());
		MissionDB = Load(new MissionDatabase());
		ModeDB = Load(new ModeDatabase());
		TournamentDB = Load(new TournamentDatabase());
		AchievementsDB = Load(new AchievementsDatabase());
		KeyValueDB = Load(new KeyValueDatabase());
		FishingCrewNameDB = Load(new FishingCrewNameDatabase());
	}

	/// <summary>
	/// Returns the same instance it was given, so each property gets its concrete database type in
	/// one step.
	/// </summary>
	private static T Load<T>(T database) where T : IDatabase
	{
		// When no text asset has that name, Resources.Load gives null and reading text throws,
		// leaving this and every later property unset.
		database.ParseConfig(Resources.Load<TextAsset>(database.GetConfigName()).text);
		return database;
	}
}
