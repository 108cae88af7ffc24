using Frankfurt;
using GameServer;
using System;
using System.Globalization;

public class LeaderboardsManager : AutoSingleton<LeaderboardsManager>
{
	/// <summary>
	/// Posts the logged-in player's score; the server keeps the better of the old and new one.
	/// </summary>
	public void PostScore(string leaderboardId, int score, bool biggerIsBetter)
	{
		GameServerHost.PostScore(leaderboardId, AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(), score, biggerIsBetter);
	}

	public void RefreshRankedLeaderboard(string leaderboardId, string crewId, bool biggerIsBetter)
	{
		AutoSingleton<SocialManager>.Instance.Leaderboards.RetrieveRankedScores(leaderboardId, crewId, biggerIsBetter);
	}

	/// <summary>
	/// One medals leaderboard per month, e.g. "medals202401".
	/// </summary>
	public static string GetMedalsLeaderboardId(DateTime date)
	{
		return "medals" + date.ToString("yyyyMM", CultureInfo.InvariantCulture);
	}
}
