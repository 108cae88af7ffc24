using System;
using UnityEngine;

/// <summary>
/// The session's clock: the offset (in seconds) that brings the special fish's time of day, and the
/// time of day it gives now.
/// </summary>
public class TimeOfDayManager : MonoBehaviour
{
	public double TimeOffset
	{
		get; private set;
	}

	public TimeOfDay TimeOfDay
	{
		get; private set;
	}

	public void Setup(GameParams gameParams)
	{
		DateTime now = DateTime.UtcNow;
		TimeOffset = gameParams.GetTimeOffset(now);
		// Day is the time of day when Day does not have to be waited for.
		TimeOfDay = TimeOfDay.Day.GetDelay(now.AddSeconds(TimeOffset)) == 0 ? TimeOfDay.Day : TimeOfDay.Night;
	}
}
