using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A notice: shown in game by GameNotificationManager, or scheduled on the device for Date. Target
/// says what a tap opens, with Data to find it.
/// </summary>
public class GameNotification
{
	public LocalizedText Title;
	public LocalizedText Message;
	public Func<GameObject> CreateIcon;
	public LocationNotificationTarget Target;
	public Hashtable Data;
	public DateTime Date;
}
