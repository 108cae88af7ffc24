using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance of a tournament: its config, its scoring mode, its schedule and the player's entry.
/// The claim works its reward out from the last ranked leaderboards retrieved for its entry (the
/// player's board and, for a crew, the crews board).
/// </summary>
public class Tournament
{
	/// <summary>
	/// The mode's score when it was registered, so leaving posts only a changed score.
	/// </summary>
	private int _registeredScore;

	public Tournament(TournamentConfig config, Mode mode, ScheduledEvent scheduledEvent)
	{
		Config = config;
		Mode = mode;
		ScheduledEvent = scheduledEvent;
		Entries = new List<TournamentEntry> { new TournamentEntry(config, mode, config.GetPrice(), string.Empty) };
	}

	public Tournament(Hashtable data)
	{
		Config = Databases.TournamentDB.GetTournamentConfig(JsonUtil.ExtractString(data, "TournamentId", string.Empty, true));
		Mode = Mode.FromJsonData(JsonUtil.ExtractHashtable(data, "Mode", new Hashtable(), true));
		ScheduledEvent = new ScheduledEvent(
			new DateTime(JsonUtil.ExtractLong(data, "StartDate", 0), DateTimeKind.Utc),
			new DateTime(JsonUtil.ExtractLong(data, "EndDate", 0), DateTimeKind.Utc));
		IsClaimed = JsonUtil.ExtractBool(data, "IsClaimed", false);

		Entries = new List<TournamentEntry>();
		foreach (Hashtable entryData in JsonUtil.ExtractArrayList(data, "Entries", new ArrayList(), true))
		{
			TournamentEntry entry = TournamentEntry.FromJsonData(entryData);
			entry.SetMode(Mode);
			Entries.Add(entry);
		}
	}

	public TournamentConfig Config { get; private set; }

	public Mode Mode { get; private set; }

	public ScheduledEvent ScheduledEvent { get; private set; }

	public List<TournamentEntry> Entries { get; private set; }

	public bool IsClaimed { get; private set; }

	public bool IsEntered { get { return GetRankedEntry().IsEntered; } }

	/// <summary>
	/// Tournaments are always ranked, so the one entry is the ranked one.
	/// </summary>
	public TournamentEntry GetRankedEntry()
	{
		return Entries[0];
	}

	public bool HasScore()
	{
		return Mode.GetScore() != 0;
	}

	public void Enter()
	{
		GetRankedEntry().EnterTournament();
	}

	public void EnterWithCrew(string crew)
	{
		GetRankedEntry().EnterCrewTournament(crew);
	}

	/// <summary>
	/// Once, and only after the entry's ranked leaderboard has arrived: the reward follows the
	/// player's position there (and, for a crew, the crew's place on the crews board), is redeemed,
	/// and TournamentRedeemed reports what it gave. A player or crew missing from its board ranks
	/// past every tier.
	/// </summary>
	public void Claim()
	{
		TournamentEntry entry = GetRankedEntry();
		Frankfurt.ValnevexLeaderboards leaderboards = AutoSingleton<Frankfurt.SocialManager>.Instance.Leaderboards;
		LeaderboardRanked board = leaderboards.GetRankedLeaderboard(entry.GetLeaderboardId(this));
		if (IsClaimed || board == null)
		{
			return;
		}

		string playerId = AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId();
		LeaderboardRankedEntry player = board.Entries.Find((e) => e.ValnevexId == playerId);

		LeaderboardRanked crews = leaderboards.GetRankedLeaderboard(entry.GetCrewLeaderboardId(this));
		LeaderboardRankedEntry crew = crews == null ? null : crews.Entries.Find((e) => e.ValnevexId == entry.CrewId);

		IReward reward = entry.GetRewards(
			board.Entries.Count, GetPosition(player),
			crews == null ? 0 : crews.Entries.Count, GetPosition(crew), crew == null ? 0 : crew.Score);

		IsClaimed = true;
		GameEvents.OnTournamentRedeemed(this, reward.Redeem());
	}

	private static int GetPosition(LeaderboardRankedEntry entry)
	{
		return entry == null ? int.MaxValue : entry.RealPosition;
	}

	/// <summary>
	/// Only an entered tournament posts, so looking at another board does not put the player on it.
	/// </summary>
	public void PostScore()
	{
		TournamentEntry entry = GetRankedEntry();
		if (entry.IsEntered)
		{
			AutoSingleton<LeaderboardsManager>.Instance.PostScore(entry.GetLeaderboardId(this), Mode.GetScore(), Mode.BiggerIsBetter);
			entry.HasNewScore = true;
		}
	}

	public void RegisterMode()
	{
		_registeredScore = Mode.GetScore();
		Mode.Register();
	}

	/// <summary>
	/// Posts the score when it changed while the mode was registered.
	/// </summary>
	public void UnregisterMode()
	{
		Mode.Unregister();
		if (IsEntered && Mode.GetScore() != _registeredScore)
		{
			_registeredScore = Mode.GetScore();
			PostScore();
		}
	}

	public LocalizedText GetTitle()
	{
		return new LocalizedText(Config.GetTitleStringId());
	}

	public GameObject GetIcon()
	{
		return Config.UseModeIcon ? Mode.GetIcon() : Config.GetIcon();
	}

	public Hashtable ToJsonData()
	{
		ArrayList entries = new ArrayList();
		foreach (TournamentEntry entry in Entries)
		{
			entries.Add(entry.ToJsonData());
		}
		return new Hashtable
		{
			{ "TournamentId", Config.Id },
			{ "Mode", Mode.ToJsonData() },
			{ "StartDate", ScheduledEvent.StartDate.Ticks },
			{ "EndDate", ScheduledEvent.EndDate.Ticks },
			{ "IsClaimed", IsClaimed },
			{ "Entries", entries }
		};
	}
}
