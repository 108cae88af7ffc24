/// <summary>
/// Loads the aquarium scene, for the player's own aquarium or for a friend's.
/// </summary>
public class LoadConfigAquarium : LoadConfig
{
	private const string SCENE_NAME = "Aquarium";

	public LoadConfigAquarium() : base(SCENE_NAME)
	{
	}

	public LoadConfigAquarium(string friendId, string friendName) : base(SCENE_NAME)
	{
		FriendId = friendId;
		FriendName = friendName;
	}

	/// <summary>
	/// Empty for the player's own aquarium.
	/// </summary>
	public string FriendId { get; private set; }

	public string FriendName { get; private set; }

	public bool IsFriends
	{
		get { return !string.IsNullOrEmpty(FriendId); }
	}
}
