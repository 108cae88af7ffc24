/// <summary>
/// Loads the museum of a world, whose scene is named after the world. The friend id (empty for the
/// player's own museum) is not kept.
/// </summary>
public class LoadConfigMuseum : LoadConfig
{
	public LoadConfigMuseum(string worldId, string friendId) : base(worldId)
	{
		WorldId = worldId;
	}

	public string WorldId { get; private set; }
}
