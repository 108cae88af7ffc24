using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The museum of each world, saved as { worldId: [profile, ...] }.
/// </summary>
public class PlayerMuseumsProfile : Profile
{
	private Dictionary<string, MuseumProfile> _museums = new Dictionary<string, MuseumProfile>();

	public PlayerMuseumsProfile(Hashtable data) : base(data)
	{
		foreach (DictionaryEntry entry in data)
		{
			foreach (Hashtable fishData in (ArrayList)entry.Value)
			{
				GetMuseum((string)entry.Key).Fish.Add(FishProfile.FromJsonData(fishData));
			}
		}
	}

	public override Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		foreach (MuseumProfile museum in _museums.Values)
		{
			data[museum.WorldId] = new ArrayList(museum.Fish.ConvertAll((FishProfile f) => f.ToJsonData()));
		}
		return data;
	}

	/// <summary>
	/// The museum of that world, empty until fish are given to it.
	/// </summary>
	public MuseumProfile GetMuseum(string worldId)
	{
		MuseumProfile museum;
		if (!_museums.TryGetValue(worldId, out museum))
		{
			museum = new MuseumProfile(worldId);
			_museums[worldId] = museum;
		}
		return museum;
	}
}
