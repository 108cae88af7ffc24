/// <summary>
/// Bundles one platform's login, friends and leaderboards, plus picture URLs looked up by user id.
/// </summary>
public interface ISocialServices
{
	ISocialLogin GetLogin();

	ISocialFriends GetFriends();

	ISocialLeaderboard GetLeaderboards();

	string GetPictureUrl(string userId);
}
