/*
 * Loads the tournament section from its saved table into typed collections, which stay the live
 * state that callers change through the methods here. ToJsonData rebuilds a fresh table from those
 * collections. TournamentFactory builds each saved tournament, and RemoveCurrentTournament moves
 * one from the current map to the past list, so a lookup by leaderboard id searches both. Medals
 * are summed per calendar month.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's tournaments (current ones keyed by config id, and past ones), the special popups
/// already viewed, the medals won per month and the fishing crew name.
/// </summary>
public class PlayerTournamentsProfile : Profile
{
	private Dictionary<string, Tournament> _currentTournaments;

	private List<Tournament> _pastTournaments;

	private List<string> _viewedPopups;

	/// <summary>
	/// Medals per month, keyed "yyyy-MM".
	/// </summary>
	private Dictionary<string, int> _medals;

	private string _fishingCrewName;

	public PlayerTournamentsProfile(Hashtable data) : base(data)
	{
		_currentTournaments = new Dictionary<string, Tournament>();
		// A missing key reads as an empty list or table, so a new profile loads with nothing in
		// it.
		foreach (Hashtable tournamentData in JsonUtil.ExtractArrayList(data, "Current", new ArrayList(), false))
		{
			Tournament t = TournamentFactory.Create(tournamentData);
			// If two saved current tournaments share a config id, only the later one is kept.
			_currentTournaments[t.Config.Id] = t;
		}
		_pastTournaments = new List<Tournament>();
		foreach (Hashtable tournamentData in JsonUtil.ExtractArrayList(data, "Past", new ArrayList(), false))
		{
			_pastTournaments.Add(TournamentFactory.Create(tournamentData));
		}
		_viewedPopups = new List<string>();
		foreach (string id in JsonUtil.ExtractArrayList(data, "ViewedPopups", new ArrayList(), false))
		{
			_viewedPopups.Add(id);
		}
		_medals = new Dictionary<string, int>();
		Hashtable medalsData = JsonUtil.ExtractHashtable(data, "Medals", new Hashtable(), false);
		foreach (object month in medalsData.Keys)
		{
			// A month whose value is absent or unreadable loads as 0 medals.
			_medals[(string)month] = JsonUtil.ExtractInt(medalsData, (string)month, 0);
		}
		_fishingCrewName = JsonUtil.ExtractString(data, "FishingCrewName", string.Empty);
	}

	public override Hashtable ToJsonData()
	{
		ArrayList current = new ArrayList();
		foreach (Tournament t in _currentTournaments.Values)
		{
			current.Add(t.ToJsonData());
		}
		ArrayList past = new ArrayList();
		foreach (Tournament t in _pastTournaments)
		{
			past.Add(t.ToJsonData());
		}
		Hashtable medals = new Hashtable();
		foreach (KeyValuePair<string, int> month in _medals)
		{
			medals[month.Key] = month.Value;
		}
		// The viewed popups are copied into a new ArrayList, so later changes to the list do not
		// alter a table already handed out.
		return new Hashtable
		{
			{ "Current", current },
			{ "Past", past },
			{ "ViewedPopups", new ArrayList(_viewedPopups) },
			{ "Medals", medals },
			{ "FishingCrewName", _fishingCrewName }
		};
	}

	/// <summary>
	/// This is the live dictionary, so a caller's changes to it are saved too.
	/// </summary>
	public IDictionary<string, Tournament> GetCurrentTournaments()
	{
		return _currentTournaments;
	}

	public List<Tournament> GetPastTournaments()
	{
		return _pastTournaments;
	}

	public void AddCurrentTournament(Tournament t)
	{
		_currentTournaments[t.Config.Id] = t;
	}

	/// <summary>
	/// Moves the current tournament of that config id to the past ones.
	/// </summary>
	public void RemoveCurrentTournament(string id)
	{
		Tournament t;
		// An id that is not current does nothing.
		if (_currentTournaments.TryGetValue(id, out t))
		{
			_currentTournaments.Remove(id);
			_pastTournaments.Add(t);
		}
	}

	/// <summary>
	/// The current, then past, tournament whose ranked entry uses that personal or crew
	/// leaderboard, or null.
	/// </summary>
	public Tournament GetTournamentFromLeaderboardId(string leaderboardId)
	{
		foreach (Tournament t in _currentTournaments.Values)
		{
			if (UsesLeaderboard(t, leaderboardId))
			{
				return t;
			}
		}
		// Current tournaments are searched first, so a current one wins over a past one with the
		// same leaderboard.
		return _pastTournaments.Find((Tournament t) => UsesLeaderboard(t, leaderboardId));
	}

	private bool UsesLeaderboard(Tournament t, string leaderboardId)
	{
		TournamentEntry entry = t.GetRankedEntry();
		return entry.GetLeaderboardId(t) == leaderboardId || entry.GetCrewLeaderboardId(t) == leaderboardId;
	}

	public bool HasViewedPopup(string id)
	{
		return _viewedPopups.Contains(id);
	}

	public void AddViewedPopup(string id)
	{
		// This check stops duplicates, so each id is saved once.
		if (!_viewedPopups.Contains(id))
		{
			_viewedPopups.Add(id);
		}
	}

	public void AddMedals(DateTime date, int amount)
	{
		// For example, adding 3 and then 2 for dates in the same month leaves that month's total
		// at 5.
		_medals[GetMonthKey(date)] = GetMedalCount(date) + amount;
	}

	/// <summary>
	/// The medals won in the month of that date.
	/// </summary>
	public int GetMedalCount(DateTime date)
	{
		int count;
		// TryGetValue leaves count at 0 when the month has no entry.
		_medals.TryGetValue(GetMonthKey(date), out count);
		return count;
	}

	private static string GetMonthKey(DateTime date)
	{
		// The invariant culture keeps the key's format the same whatever the device's locale, so
		// saved keys still match.
		return date.ToString("yyyy-MM", System.Globalization.CultureInfo.InvariantCulture);
	}

	public string GetFishingCrewName()
	{
		return _fishingCrewName;
	}

	public void SetFishingCrewName(string name)
	{
		_fishingCrewName = name;
	}
}
