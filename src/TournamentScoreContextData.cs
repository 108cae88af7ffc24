using System.Collections;

/// <summary>
/// Sent to the player whose first place was taken: who took it and on which leaderboard.
/// </summary>
public struct TournamentScoreContextData
{
	public string ValnevexId;
	public string DisplayName;
	public string LeaderboardId;

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "ValnevexId", ValnevexId },
			{ "DisplayName", DisplayName },
			{ "LeaderboardId", LeaderboardId }
		};
	}

	public static TournamentScoreContextData FromJsonData(Hashtable data)
	{
		TournamentScoreContextData context;
		context.ValnevexId = JsonUtil.ExtractString(data, "ValnevexId", string.Empty);
		context.DisplayName = JsonUtil.ExtractString(data, "DisplayName", string.Empty);
		context.LeaderboardId = JsonUtil.ExtractString(data, "LeaderboardId", string.Empty);
		return context;
	}
}
