using System.Collections;

/// <summary>
/// A friend beat the player's score on a leaderboard; the leaderboard type is the fish id.
/// </summary>
public struct FriendScoreContextData
{
	public string LeaderboardType;
	public string ValnevexId;

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "LeaderboardType", LeaderboardType },
			{ "ValnevexId", ValnevexId }
		};
	}

	public static FriendScoreContextData FromJsonData(Hashtable data)
	{
		return new FriendScoreContextData
		{
			LeaderboardType = JsonUtil.ExtractString(data, "LeaderboardType", string.Empty),
			ValnevexId = JsonUtil.ExtractString(data, "ValnevexId", string.Empty)
		};
	}
}
