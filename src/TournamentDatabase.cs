/*
 * Builds tournament configs from a tab-separated table, keyed by Id, and serves lookups that fall
 * back to the Invalid config. Each parse replaces the whole dictionary, so configs from an earlier
 * parse don't survive a reload.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TournamentDatabase : IDatabase
{
	private Dictionary<string, TournamentConfig> _tournamentDatabase = new Dictionary<string, TournamentConfig>();

	#region IDatabase implementation
	public string GetConfigName()
	{
		return "Tournament";
	}

	public void ParseConfig(string config)
	{
		_tournamentDatabase = new Dictionary<string, TournamentConfig>();
		CSVData csv = new CSVData(config, '\t');
		for (int lineIndex = 0; lineIndex < csv.Count; lineIndex++)
		{
			bool enabled = csv.GetBool(lineIndex, "Enabled");

			if (enabled)
			{
				string id = csv.GetString(lineIndex, "Id");

				if (id != string.Empty)
				{
					// Unparsable dates get defaults that keep the event from ever being active:
					// start at MaxValue, end at MinValue. Index keeps the row order.
					TournamentConfig tournamentConfig = new TournamentConfig
					{
						Id = id,
						ModeId = csv.GetString(lineIndex, "ModeId"),
						RewardPrefix = csv.GetString(lineIndex, "RewardPrefix"),
						UseModeIcon = csv.GetBool(lineIndex, "UseModeIcon"),
						StartDate = TimeUtil.SafeParse(csv.GetString(lineIndex, "StartDate"), DateTime.MaxValue).ToUniversalTime(),
						EndDate = TimeUtil.SafeParse(csv.GetString(lineIndex, "EndDate"), DateTime.MinValue).ToUniversalTime(),
						Index = lineIndex,
						Duration = csv.GetInt(lineIndex, "Duration"),
						Repeat = csv.TryGetInt(lineIndex,"Repeat",0),
						PriceLootId = csv.GetString(lineIndex, "PriceLootId"),
						PriceAmount = csv.GetInt(lineIndex, "PriceAmount"),
						MaxRewardedPlayers = csv.TryGetInt(lineIndex, "MaxRewardedPlayers", 0),
						MinimumRequirement = csv.TryGetInt(lineIndex, "MinimumRequirement", 0),
						IsFishingCrewRequired = csv.TryGetBool(lineIndex, "FishingCrew", false),
						HasPopup = csv.TryGetBool(lineIndex, "Popup", false),
					};
					
					tournamentConfig.Tiers = new List<TournamentTier>();
					
					float totalPortion = 0f;
					
					// Reads Tier1 to Tier5 until the first zero or missing portion. The last-tier
					// flag is set once the running total reaches 1; for example portions 0.25,
					// 0.25 and 0.5 give totals 0.25, 0.5 and 1.0, so only tier 3 is flagged last.
					for (int i = 1; i <= 5; i++)
					{
						float portion = csv.TryGetFloat(lineIndex, "Tier"+i, 0f);
						totalPortion += portion;

						// The warning is logged for every column read after the total passes 1,
						// including a zero column that then ends the loop.
						if (totalPortion > 1f)
						{
							Debug.LogWarning(string.Format("Tournament tier portions is higher than 100% : {0}", tournamentConfig.Id));
						}

						if (portion == 0f)
						{
							break;
						}
						
						tournamentConfig.Tiers.Add(new TournamentTier(i, portion, totalPortion >= 1f));
					}

					// A later enabled row with the same Id replaces the earlier one.
					_tournamentDatabase[id] = tournamentConfig;
				}
			}
		}
	}
	
	#endregion

	public IEnumerable<TournamentConfig> GetTournamentConfigs()
	{
		return _tournamentDatabase.Values;
	}

	/// <summary>
	/// Unknown ids log a warning and return TournamentConfig.Invalid, which callers can test with
	/// IsValid.
	/// </summary>
	public TournamentConfig GetTournamentConfig(string tournamentId)
	{
		if (_tournamentDatabase.ContainsKey(tournamentId))
		{
			return _tournamentDatabase[tournamentId];
		}

		Debug.LogWarning("Tournament Database doesn't have configuration for tournamentId: " + tournamentId);
		return TournamentConfig.Invalid;
	}
}
