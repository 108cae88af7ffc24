using GameServer;
using System.Collections.Generic;

namespace Frankfurt
{
	/// <summary>
	/// Ranked leaderboards from the server, handed out through SystemEvents'
	/// LeaderboardRankedUpdated.
	/// </summary>
	public class ValnevexLeaderboards
	{
		public void RetrieveRankedScores(string leaderboardId, bool biggerIsBetter)
		{
			SystemEvents.OnLeaderboardRankedUpdated(ToLeaderboard(leaderboardId, GameServerHost.GetRankedScores(leaderboardId, biggerIsBetter)));
		}

		/// <summary>
		/// With a crew, the leaderboard is that crew's (its id ends in "_" + crew id, as
		/// TournamentEntry names it), and the crews board (the id without that end) is raised too.
		/// </summary>
		public void RetrieveRankedScores(string leaderboardId, string crewId, bool biggerIsBetter)
		{
			RetrieveRankedScores(leaderboardId, biggerIsBetter);
			if (!string.IsNullOrEmpty(crewId))
			{
				string crewsLeaderboardId = leaderboardId.Substring(0, leaderboardId.Length - crewId.Length - 1);
				SystemEvents.OnLeaderboardRankedUpdated(ToLeaderboard(crewsLeaderboardId, GameServerHost.GetRankedCrews(crewsLeaderboardId, biggerIsBetter)));
			}
		}

		private LeaderboardRanked ToLeaderboard(string leaderboardId, List<ServerRankedScore> scores)
		{
			return new LeaderboardRanked(leaderboardId, scores.ConvertAll((s) => new LeaderboardRankedEntry(s.Id, s.Score, s.Position, s.Language)));
		}
	}
}
