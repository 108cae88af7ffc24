/// <summary>
/// Leaderboard access by string id; GetScores returns void, so scores do not come back as its
/// return value.
/// </summary>
public interface ISocialLeaderboard
{
	SocialPlatformType GetPlatformType();

	void PostScore(string leaderboardId, int score);

	void GetScores(string leaderboardId);
}
