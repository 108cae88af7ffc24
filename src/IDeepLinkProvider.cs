/*
 * Fetches the launch URL asynchronously, delivering the string through onSuccess, with no failure
 * callback in the signature.
 */
using System;

public interface IDeepLinkProvider
{
	void RetrieveLaunchUrl(Action<string> onSuccess);
}
