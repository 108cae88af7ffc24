using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The fish book: a saved fish profile per fish id, saved as { "Fish": [profile, ...] }.
/// </summary>
public class PlayerFishBookProfile : Profile
{
	private Dictionary<string, FishProfile> _fish;

	public PlayerFishBookProfile(Hashtable data) : base(data)
	{
		_fish = new Dictionary<string, FishProfile>();
		foreach (Hashtable fishData in JsonUtil.ExtractArrayList(data, "Fish", new ArrayList(), false))
		{
			FishProfile profile = FishProfile.FromJsonData(fishData);
			_fish[profile.Config.Id] = profile;
		}
	}

	public override Hashtable ToJsonData()
	{
		ArrayList fish = new ArrayList();
		foreach (FishProfile profile in _fish.Values)
		{
			fish.Add(profile.ToJsonData());
		}
		return new Hashtable { { "Fish", fish } };
	}

	/// <summary>
	/// The saved profile of that fish, or null when the book has none.
	/// </summary>
	public FishProfile GetFishProfile(string fishId)
	{
		FishProfile profile;
		_fish.TryGetValue(fishId, out profile);
		return profile;
	}

	public FishProfile GetFishProfile(FishConfig config)
	{
		return GetFishProfile(config.Id);
	}

	/// <summary>
	/// Keeps a caught fish when the book has none of it, or when it sorts above the one kept.
	/// </summary>
	public void AddFish(FishProfile profile)
	{
		FishProfile kept = GetFishProfile(profile.Config);
		if (kept == null || profile.CompareTo(kept) > 0)
		{
			_fish[profile.Config.Id] = profile;
		}
	}
}
