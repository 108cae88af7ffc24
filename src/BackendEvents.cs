using System;

/// <summary>
/// Events of the online profile.
/// </summary>
public static class BackendEvents
{
	public static event Action<bool> CloudProfileLoadedEvent;

	public static void OnCloudProfileLoaded(bool isNew)
	{
		if (CloudProfileLoadedEvent != null)
		{
			CloudProfileLoadedEvent(isNew);
		}
	}
}
