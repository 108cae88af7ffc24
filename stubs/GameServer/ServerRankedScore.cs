// Stands in for the game's online server: one line of a ranked leaderboard.
namespace GameServer
{
	/// <summary>
	/// An account's (or, on a crews board, a crew's) score and its 1-based position. Language is
	/// the account's, and empty for a crew.
	/// </summary>
	public class ServerRankedScore
	{
		public ServerRankedScore(string id, int score, int position, string language)
		{
			Id = id;
			Score = score;
			Position = position;
			Language = language;
		}

		public string Id { get; private set; }

		public int Score { get; private set; }

		public int Position { get; private set; }

		public string Language { get; private set; }
	}
}
