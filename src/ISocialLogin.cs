/*
 * Login for one social platform: Login reports through onSuccess or onError callbacks, while
 * IsLoggingIn reflects the state before either fires.
 */
using System;

public interface ISocialLogin
{
	SocialPlatformType GetPlatformType();

	void Login(Action onSuccess, Action<string> onError);

	void Logout();

	bool IsLoggedIn();

	bool IsLoggingIn();

	bool IsWelcomeScreenSupported();

	SocialIdentity GetSocialIdentity();

	string GetSecurityToken();

	string GetUserName(string playerId);
}
