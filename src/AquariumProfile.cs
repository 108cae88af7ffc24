/// <summary>
/// An aquarium, known by its id.
/// </summary>
public class AquariumProfile
{
	public AquariumProfile(string id)
	{
		Id = id;
	}

	public string Id { get; private set; }
}
