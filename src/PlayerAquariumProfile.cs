/*
 * Loads the saved "Fish" array into one AquariumProfile under the player aquarium id and writes it
 * back. GetAquarium returns that same instance, so fish that callers add to it are saved.
 */
using System.Collections;

/// <summary>
/// The player's aquarium, saved as { "Fish": [profile, ...] }.
/// </summary>
public class PlayerAquariumProfile : Profile
{
	private AquariumProfile _aquarium = new AquariumProfile(AquariumManager.PLAYER_AQUARIUM_ID);

	public PlayerAquariumProfile(Hashtable data) : base(data)
	{
		foreach (Hashtable fishData in JsonUtil.ExtractArrayList(data, "Fish", new ArrayList(), false))
		{
			_aquarium.Fish.Add(FishProfile.FromJsonData(fishData));
		}
	}

	public override Hashtable ToJsonData()
	{
		return new Hashtable { { "Fish", new ArrayList(_aquarium.Fish.ConvertAll((FishProfile f) => f.ToJsonData())) } };
	}

	public AquariumProfile GetAquarium()
	{
		return _aquarium;
	}
}
