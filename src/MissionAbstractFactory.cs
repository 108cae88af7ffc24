using System.Collections;
using UnityEngine;

/// <summary>
/// Builds a mission from its config with a freshly drawn seed, or rebuilds a saved one from its
/// config and saved seed. Subclasses draw all their random values from the seed, so a saved
/// mission comes back the same.
/// </summary>
public abstract class MissionAbstractFactory : IMissionFactory
{
	protected abstract Mission Create(MissionConfig config, int seed, EventContextIncome context);

	public Mission Create(MissionConfig config, EventContextIncome context)
	{
		return Create(config, Random.Range(0, int.MaxValue), context);
	}

	/// <summary>
	/// Null when the saved id has no config or the subclass cannot build the mission.
	/// </summary>
	public Mission Create(Hashtable data, EventContextIncome context)
	{
		MissionConfig config = Databases.MissionDB.GetMissionConfig(JsonUtil.ExtractString(data, "Id", string.Empty, true));
		Mission mission = Create(config, JsonUtil.ExtractInt(data, "Seed", 0), context);
		if (mission != null)
		{
			mission.Setup(data);
		}
		return mission;
	}

	/// <summary>
	/// A difficulty in [0, 1), so values lerped from it never reach their upper bound.
	/// </summary>
	protected float GenerateRandomDifficulty(System.Random random)
	{
		return (float)random.NextDouble();
	}

	/// <summary>
	/// The time limit in seconds; 0 (or no "Time" entry) means none.
	/// </summary>
	protected float GetTime(Hashtable data)
	{
		return JsonUtil.ExtractFloat(data, "Time", 0, false);
	}
}
