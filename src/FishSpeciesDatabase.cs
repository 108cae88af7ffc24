/*
 * Parses a tab-separated table into species configs keyed by Id. Lookups that miss log a warning
 * and return FishSpeciesConfig.Invalid, so callers check IsValid rather than null.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishSpeciesDatabase : IDatabase
{
	private Dictionary<string, FishSpeciesConfig> _fishSpeciesDatabase = new Dictionary<string, FishSpeciesConfig>();

	public string GetConfigName()
	{
		return "FishSpecies";
	}

	public void ParseConfig(string config)
	{
		// Each parse replaces the whole dictionary, so species from an earlier config are dropped
		// rather than merged.
		_fishSpeciesDatabase = new Dictionary<string, FishSpeciesConfig>();
		CSVData csv = new CSVData(config, '\t');
		for(int i = 0; i < csv.Count; i++)
		{
			string id = csv.GetString(i, "Id");
			// Rows with an empty Id are skipped; for a repeated Id, the last row read overwrites
			// earlier ones.
			if (id != string.Empty)
			{
				FishSpeciesConfig species 	= new FishSpeciesConfig();
                species.Id             		= id;
                species.Curiosity       	= csv.GetFloat(i, "Curiosity");
				species.DangerRange			= csv.GetFloat(i, "DangerRange");
                species.VisualRange      	= csv.GetFloat(i, "VisualRange");
                species.HearingRange     	= csv.GetFloat(i, "HearingRange");
				species.FleeTime			= csv.GetFloat(i, "FleeTime");
                species.RestTime         	= csv.GetFloat(i, "RestTime");
                species.FightTime        	= csv.GetFloat(i, "FightTime");
				species.FavDepth			= csv.GetFloat(i, "FavDepth");
				species.FavFood          	= EnumUtil.Parse(csv.GetString(i, "FavFood"), FoodType.none);
				
				//Add it to the database
				_fishSpeciesDatabase[id] = species;
			}
		}
	}

	public FishSpeciesConfig GetFishSpeciesConfig(string fishSpeciesId)
	{
		// ContainsKey on a Dictionary throws ArgumentNullException for a null id, so callers need
		// a non-null key.
		if (_fishSpeciesDatabase.ContainsKey(fishSpeciesId))
		{
			return _fishSpeciesDatabase[fishSpeciesId];
		}
		Debug.LogWarning("Fish Species Database doesn't have configuration for fish species Id: " + fishSpeciesId);
		return FishSpeciesConfig.Invalid;
	}
}
