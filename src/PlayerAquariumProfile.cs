using System.Collections;

/// <summary>
/// The section of the player's aquarium. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerAquariumProfile : Profile
{
	public PlayerAquariumProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
