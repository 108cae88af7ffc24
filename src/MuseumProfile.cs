using System.Collections.Generic;

/// <summary>
/// The museum of a world and the fish given to it.
/// </summary>
public class MuseumProfile
{
	public MuseumProfile(string worldId)
	{
		WorldId = worldId;
		Fish = new List<FishProfile>();
	}

	public string WorldId { get; private set; }

	public List<FishProfile> Fish { get; private set; }

	/// <summary>
	/// A museum is titled after its world.
	/// </summary>
	public LocalizedText GetTitle()
	{
		return Databases.WorldDB.GetWorldConfig(WorldId).GetTitle();
	}
}
