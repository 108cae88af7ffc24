using System.Collections.Generic;

/// <summary>
/// An aquarium, known by its id, and the fish it keeps.
/// </summary>
public class AquariumProfile
{
	public AquariumProfile(string id)
	{
		Id = id;
		Fish = new List<FishProfile>();
	}

	public string Id { get; private set; }

	public List<FishProfile> Fish { get; private set; }
}
