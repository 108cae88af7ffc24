using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentEntry
{
	private TournamentConfig _tournamentConfig;

	/// <summary>
	/// Used only by FromJsonData, which leaves Mode unset until SetMode is called.
	/// </summary>
	private TournamentEntry()
	{}

	public Mode Mode
	{ get; private set; }

	public Price Price
	{ get; private set; }

	/// <summary>
	/// Identifies which Crew ID was used for the Tournament
	/// </summary>
	/// <value>The crew ID.</value>
	public string CrewId
	{ get; private set; }

	public bool IsEntered
	{ get; private set; }

	/// <summary>
	/// Client-side state to indicate this player has received a new high score
	/// </summary>
	public bool HasNewScore
	{ get; set; }

	public TournamentEntry(TournamentConfig tc, Mode mode, Price price, string crewId)
	{
		_tournamentConfig = tc;
		Mode = mode;
		Price = price;
		IsEntered = false;
		CrewId = crewId;
	}

	public void SetMode(Mode mode)
	{
		Mode = mode;
	}

	public void EnterTournament()
	{
		IsEntered = true;
	}

	public void EnterCrewTournament(string crewId)
	{
		CrewId = crewId;
		EnterTournament();
	}

	/// <summary>
	/// Key is the config Id, a double dash, the scheduled event's text, then "_suffix" when a
	/// suffix is given, so each repeat of a tournament gets its own board.
	/// </summary>
	private string GetLeaderboardId(Tournament t, string suffix)
	{
		string leaderboardId = _tournamentConfig.Id + "-";

		leaderboardId += "-";

		// Ensure different instanced events are separated
		leaderboardId += t.ScheduledEvent.ToString();
		
		if(!string.IsNullOrEmpty(suffix))
		{
			leaderboardId = leaderboardId + "_" + suffix;
		}
		
		return leaderboardId;
	}

	/// <summary>
	/// Return the Personal Tournament Leaderboard ID
	/// </summary>
	/// <param name="t">The tournament</param>
	/// <returns>The tournament's Leaderboard ID</returns>
	public string GetLeaderboardId(Tournament t)
	{
		return GetLeaderboardId(t, CrewId);
	}

	/// <summary>
	/// Return the Fishing Crew Tournament Leaderboard ID
	/// </summary>
	/// <param name="t">The tournament</param>
	/// <returns>The tournament crew's Leaderboard ID</returns>
	public string GetCrewLeaderboardId(Tournament t)
	{
		return GetLeaderboardId (t, string.Empty);
	}

	/// <summary>
	/// An unknown TournamentId yields the Invalid config rather than failing.
	/// </summary>
	public static TournamentEntry FromJsonData(Hashtable data)
	{
		return new TournamentEntry
		{
			CrewId = JsonUtil.ExtractString(data, "CrewId", string.Empty, false),
			Price = Price.FromJsonData(JsonUtil.ExtractHashtable(data, "Price", new Hashtable(), true)),
			IsEntered = JsonUtil.ExtractBool(data, "IsEntered", false, true),
			HasNewScore = JsonUtil.ExtractBool(data, "HasNewScore", false, true),
			_tournamentConfig = Databases.TournamentDB.GetTournamentConfig(JsonUtil.ExtractString(data, "TournamentId", string.Empty, true))
		};
	}

	public Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		data["Price"] = Price.ToJsonData();
		data["IsEntered"] = IsEntered;
		data["CrewId"] = CrewId;
		data["HasNewScore"] = HasNewScore;
		data["TournamentId"] = _tournamentConfig.Id;

		if (Mode != null)
		{
			data["Mode"] = Mode.ToJsonData();
		}

		// Tournaments are always ranked
		data["Type"] = "ranked";

		return data;
	}

	private IReward CreateReward(string rewardId)
	{
		IReward reward = RewardFactory.Create(rewardId, new EventContextIncomeTournament());
		if (reward == null)
		{
			Debug.LogWarning(string.Format("Reward not found for Tier {0}  for {1}", rewardId, _tournamentConfig.Id));
		}
		
		return reward;
	}

	/// <summary>
	/// Crew tournaments reward the crew rank, gated on the player's own position and the crew
	/// score; otherwise the player's rank alone decides.
	/// </summary>
	public IReward GetRewards(long nbTotal, int position, long crewNbTotal, int crewPosition, int crewScore)
	{
		List<IReward> rewards = new List<IReward>();

		if (_tournamentConfig.IsFishingCrewRequired)
		{
			// Fishing Crew Tournament
			// Add the specific fishing crew reward
			// Only if we have enough crew members registered and the crew is qualified for a reward
			if (position <= _tournamentConfig.MaxRewardedPlayers &&
				crewScore >= _tournamentConfig.MinimumRequirement)
			{
				rewards.Add(GetTournamentReward(crewNbTotal, crewPosition));
			}
		}
		else
		{
			// Add Fisher's rank reward
			rewards.Add(GetTournamentReward(nbTotal, position));
		}

		return new ListReward(rewards);
	}

	/// <summary>
	/// Always returns a reward; an invalid tier or missing reward becomes an empty list.
	/// </summary>
	public IReward GetTournamentReward(long nbTotal, int position)
	{
		TournamentTier tier = _tournamentConfig.GetTier(nbTotal, position);

		// get tier reward per rank
		IReward tierReward = GetTierReward(tier);
		if (tierReward != null)
		{
			return tierReward;
		}

		// return empty reward.
		return new ListReward(new List<IReward>());	
	}

	public IReward GetTierReward(TournamentTier tier)
	{
		if (tier.IsValid())
		{
			// Needs Mode to be set, which a deserialised entry only has after SetMode.
			string rewardId = tier.GetTournamentRewardId(_tournamentConfig, Mode.Config);
			return CreateReward(rewardId);
		}

		Debug.LogWarning(string.Format("No valid tier found for tournament {0}", _tournamentConfig.Id));
		return null;
	}

	public void ChangeCrewId( string crewId )
	{
		CrewId = crewId;
	}
}
