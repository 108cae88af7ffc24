/*
 * Friends of one social platform, split into those with and those without the app, and looked up
 * by id.
 */
using System.Collections.Generic;

public interface ISocialFriends
{
	SocialPlatformType GetPlatformType();

	List<SocialIdentity> GetFriends();

	List<SocialIdentity> GetFriendsWithoutApp();

	List<SocialIdentity> GetFriendsWithApp();

	bool HasDownloadedFriends();

	bool IsCurrentIdentity();

	SocialIdentity GetFriend(string id);
}
