using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// How far the player got: the latest location unlocked (by its Index; a new player has the
/// location of Index 0), the latest location played, the latest special location and whether it
/// is shown, and the missions of each location.
/// </summary>
public class PlayerProgressProfile : Profile
{
	private Player _player;

	private bool _isSpecialShown;

	private string _latestSpecialLocationId;

	private string _latestLocationId;

	private int _latestLocationUnlocked;

	/// <summary>
	/// Missions per location id, made on the first request for that location and then kept.
	/// </summary>
	private Dictionary<string, List<Mission>> _missions;

	public PlayerProgressProfile(Player player, Hashtable data) : base(data)
	{
		_player = player;
		_isSpecialShown = JsonUtil.ExtractBool(data, "IsSpecialShown", false);
		_latestSpecialLocationId = JsonUtil.ExtractString(data, "LatestSpecialLocationId", string.Empty);
		_latestLocationId = JsonUtil.ExtractString(data, "LatestLocationId", string.Empty);
		_latestLocationUnlocked = JsonUtil.ExtractInt(data, "LatestLocationUnlocked", 0);
		_missions = new Dictionary<string, List<Mission>>();
		Hashtable missionsData = JsonUtil.ExtractHashtable(data, "Missions", new Hashtable(), false);
		foreach (DictionaryEntry entry in missionsData)
		{
			List<Mission> missions = new List<Mission>();
			foreach (Hashtable missionData in (ArrayList)entry.Value)
			{
				Mission mission = MissionFactory.Create(missionData);
				if (mission != null)
				{
					missions.Add(mission);
				}
			}
			_missions[(string)entry.Key] = missions;
		}
	}

	public override Hashtable ToJsonData()
	{
		Hashtable missionsData = new Hashtable();
		foreach (KeyValuePair<string, List<Mission>> entry in _missions)
		{
			ArrayList missions = new ArrayList();
			foreach (Mission mission in entry.Value)
			{
				missions.Add(mission.ToJsonData());
			}
			missionsData[entry.Key] = missions;
		}
		return new Hashtable
		{
			{ "IsSpecialShown", _isSpecialShown },
			{ "LatestSpecialLocationId", _latestSpecialLocationId },
			{ "LatestLocationId", _latestLocationId },
			{ "LatestLocationUnlocked", _latestLocationUnlocked },
			{ "Missions", missionsData }
		};
	}

	public bool IsSpecialShown()
	{
		return _isSpecialShown;
	}

	public string GetLatestSpecialLocationId()
	{
		return _latestSpecialLocationId;
	}

	/// <summary>
	/// The location played last; before any, the latest unlocked one.
	/// </summary>
	public string GetLatestLocationId()
	{
		return string.IsNullOrEmpty(_latestLocationId) ? GetLatestLocationUnlocked().Id : _latestLocationId;
	}

	public void SetLatestLocationId(string locationId)
	{
		_latestLocationId = locationId;
	}

	public LocationConfig GetLatestLocationUnlocked()
	{
		int index = GetLatestIndexUnlocked();
		return Databases.LocationDB.GetAvailableLocationConfigs(index).Find((LocationConfig lc) => lc.Index == index);
	}

	/// <summary>
	/// A world is unlocked once one of its locations is.
	/// </summary>
	public bool IsWorldUnlocked(WorldConfig world)
	{
		return Databases.LocationDB.GetAvailableLocationConfigs(GetLatestIndexUnlocked()).Exists((LocationConfig lc) => lc.WorldId == world.Id);
	}

	/// <summary>
	/// While the "Unlock everything" cheat is on, the last location counts as the latest unlocked.
	/// </summary>
	private int GetLatestIndexUnlocked()
	{
		if (AutoSingleton<CheatsManager>.Instance.UnlockEverything.IsOn)
		{
			return Databases.LocationDB.GetAvailableLocationConfigs(int.MaxValue).Max((LocationConfig lc) => lc.Index);
		}
		return _latestLocationUnlocked;
	}

	public List<Mission> GetMissions(LocationConfig lc)
	{
		List<Mission> missions;
		if (!_missions.TryGetValue(lc.Id, out missions))
		{
			missions = new List<Mission>();
			foreach (MissionConfig config in Databases.MissionDB.GetLocationMissionConfigs(lc))
			{
				Mission mission = MissionFactory.Create(config);
				if (mission != null)
				{
					missions.Add(mission);
				}
			}
			_missions[lc.Id] = missions;
		}
		return missions;
	}

	public int GetXP()
	{
		return _player.Loot.GetLootAmount(LootDatabase.LOOT_XP_ID);
	}
}
