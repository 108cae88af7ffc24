using System.Collections.Generic;

/// <summary>
/// A leaderboard as the server ranked it, best first.
/// </summary>
public class LeaderboardRanked
{
	public LeaderboardRanked(string leaderboardId, List<LeaderboardRankedEntry> entries)
	{
		LeaderboardId = leaderboardId;
		Entries = entries;
	}

	public string LeaderboardId { get; private set; }

	public List<LeaderboardRankedEntry> Entries { get; private set; }
}
