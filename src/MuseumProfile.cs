/// <summary>
/// The museum of a world.
/// </summary>
public class MuseumProfile
{
	public MuseumProfile(string worldId)
	{
		WorldId = worldId;
	}

	public string WorldId { get; private set; }

	/// <summary>
	/// A museum is titled after its world.
	/// </summary>
	public LocalizedText GetTitle()
	{
		return Databases.WorldDB.GetWorldConfig(WorldId).GetTitle();
	}
}
