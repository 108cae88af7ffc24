using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game versions whose update popup the player has seen. Saved as { "GameVersionSeen": [...] }.
/// </summary>
public class PlayerGameUpdateProfile : Profile
{
	public PlayerGameUpdateProfile(Hashtable data) : base(data)
	{
		GameVersionSeen = new List<string>();
		foreach (string version in JsonUtil.ExtractArrayList(data, "GameVersionSeen", new ArrayList(), false))
		{
			GameVersionSeen.Add(version);
		}
	}

	public List<string> GameVersionSeen { get; private set; }

	public override Hashtable ToJsonData()
	{
		return new Hashtable { { "GameVersionSeen", new ArrayList(GameVersionSeen) } };
	}
}
