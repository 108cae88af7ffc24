/// <summary>
/// Runs the aquarium and museum scenes: once the scene starts it announces what the loading config
/// asked for, an aquarium (the player's or a friend's) or the museum of a world.
/// </summary>
public class AquariumManager : Singleton<AquariumManager>
{
	/// <summary>
	/// The id of the player's own aquarium, which is also the text key of its title.
	/// </summary>
	public const string PLAYER_AQUARIUM_ID = "txt_aquarium";

	protected override void OnStart()
	{
		LoadConfig config = AutoSingleton<LoadingManager>.Instance.GetCurrentConfig();
		LoadConfigAquarium aquarium = config as LoadConfigAquarium;
		if (aquarium != null)
		{
			// A friend's aquarium goes by the friend's id; the player's is the saved one.
			GameEvents.OnAquariumLoaded(aquarium.IsFriends ? new AquariumProfile(aquarium.FriendId) : Player.Current.Aquarium.GetAquarium(), aquarium.IsFriends);
		}
		else
		{
			GameEvents.OnFishbookAquariumLoaded(Databases.WorldDB.GetWorldConfig(((LoadConfigMuseum)config).WorldId));
		}
	}

	public void Quit()
	{
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMenu(LoadConfigMenu.NextMenuPage.world));
	}
}
