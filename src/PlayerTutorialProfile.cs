/*
 * Keeps the ids of the special worlds the player has visited. It loads them from the saved
 * "SpecialWorldsVisited" array and writes them back, and it answers whether a given world's id is
 * among them.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What the player has already been shown. Saved as { "SpecialWorldsVisited": [worldId, ...] }.
/// </summary>
public class PlayerTutorialProfile : Profile
{
	private List<string> _specialWorldsVisited;

	public PlayerTutorialProfile(Player player, Hashtable data) : base(data)
	{
		_specialWorldsVisited = new List<string>();
		foreach (string worldId in JsonUtil.ExtractArrayList(data, "SpecialWorldsVisited", new ArrayList(), false))
		{
			_specialWorldsVisited.Add(worldId);
		}
	}

	public override Hashtable ToJsonData()
	{
		return new Hashtable { { "SpecialWorldsVisited", new ArrayList(_specialWorldsVisited) } };
	}

	public bool HasSpecialWorldEverBeenVisited(WorldConfig world)
	{
		// The check matches on the world id, so any config with the same id counts as visited.
		return _specialWorldsVisited.Contains(world.Id);
	}
}
