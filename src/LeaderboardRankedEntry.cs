/// <summary>
/// One line of a ranked leaderboard: a player (or, on a crews board, a crew id), its score, its
/// 1-based position and its language.
/// </summary>
public class LeaderboardRankedEntry
{
	public LeaderboardRankedEntry(string valnevexId, int score, int realPosition, string language)
	{
		ValnevexId = valnevexId;
		Score = score;
		RealPosition = realPosition;
		Language = language;
	}

	public string ValnevexId { get; private set; }

	public int Score { get; private set; }

	public int RealPosition { get; private set; }

	public string Language { get; private set; }
}
