/// <summary>
/// The social platform behind an ISocialLogin, ISocialFriends or ISocialLeaderboard. Nothing here
/// implements those interfaces, so no platform is named.
/// </summary>
public enum SocialPlatformType
{
}
