using GameServer;
using System.Collections.Generic;

namespace Frankfurt
{
	/// <summary>
	/// Ranked leaderboards from the server, handed out through SystemEvents'
	/// LeaderboardRankedUpdated and kept, the last one of each id, for a later claim.
	/// </summary>
	public class ValnevexLeaderboards
	{
		private readonly Dictionary<string, LeaderboardRanked> _ranked = new Dictionary<string, LeaderboardRanked>();

		/// <summary>
		/// The last ranked leaderboard retrieved under that id, or null.
		/// </summary>
		public LeaderboardRanked GetRankedLeaderboard(string leaderboardId)
		{
			LeaderboardRanked leaderboard;
			return _ranked.TryGetValue(leaderboardId, out leaderboard) ? leaderboard : null;
		}

		public void RetrieveRankedScores(string leaderboardId, bool biggerIsBetter)
		{
			Raise(ToLeaderboard(leaderboardId, GameServerHost.GetRankedScores(leaderboardId, biggerIsBetter)));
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
				Raise(ToLeaderboard(crewsLeaderboardId, GameServerHost.GetRankedCrews(crewsLeaderboardId, biggerIsBetter)));
			}
		}

		private void Raise(LeaderboardRanked leaderboard)
		{
			_ranked[leaderboard.LeaderboardId] = leaderboard;
			SystemEvents.OnLeaderboardRankedUpdated(leaderboard);
		}

		private LeaderboardRanked ToLeaderboard(string leaderboardId, List<ServerRankedScore> scores)
		{
			return new LeaderboardRanked(leaderboardId, scores.ConvertAll((s) => new LeaderboardRankedEntry(s.Id, s.Score, s.Position, s.Language)));
		}
	}
}
