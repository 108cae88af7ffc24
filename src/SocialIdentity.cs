/// <summary>
/// A player as a social platform knows them, as ISocialLogin and ISocialFriends hand them out.
/// Nothing here implements those interfaces, so it holds nothing.
/// </summary>
public class SocialIdentity
{
}
