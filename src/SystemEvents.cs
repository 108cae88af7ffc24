using System;

/// <summary>
/// Events of the device and the saved data: preferences about to be written or replaced, the
/// back key, leaderboard results, the time to schedule local notices.
/// </summary>
public static class SystemEvents
{
	public static event Action<bool> BeforePreferenceSaveEvent;

	public static void OnBeforePreferenceSave(bool pause)
	{
		if (BeforePreferenceSaveEvent != null)
		{
			BeforePreferenceSaveEvent(pause);
		}
	}

	public static event Action EscapeKeyPressedEvent;

	public static void OnEscapeKeyPressed()
	{
		if (EscapeKeyPressedEvent != null)
		{
			EscapeKeyPressedEvent();
		}
	}

	public static event Action<LeaderboardRanked> LeaderboardRankedUpdatedEvent;

	public static void OnLeaderboardRankedUpdated(LeaderboardRanked leaderboard)
	{
		if (LeaderboardRankedUpdatedEvent != null)
		{
			LeaderboardRankedUpdatedEvent(leaderboard);
		}
	}

	public static event Action PreferenceOverriddenEvent;

	public static void OnPreferenceOverridden()
	{
		if (PreferenceOverriddenEvent != null)
		{
			PreferenceOverriddenEvent();
		}
	}

	public static event Action ScheduleNotificationsEvent;

	public static void OnScheduleNotifications()
	{
		if (ScheduleNotificationsEvent != null)
		{
			ScheduleNotificationsEvent();
		}
	}
}
