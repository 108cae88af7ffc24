using System.Collections.Generic;

/// <summary>
/// Local (device) notices. There is no device here, so scheduled notices are kept in a list.
/// </summary>
public class NotificationManager : AutoSingleton<NotificationManager>
{
	private List<GameNotification> _scheduled = new List<GameNotification>();

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		base.OnAwake();
	}

	public void ScheduleLocalNotification(GameNotification notification)
	{
		_scheduled.Add(notification);
	}

	public List<GameNotification> GetScheduledNotifications()
	{
		return _scheduled;
	}
}
