using System;

public static class TimeOfDayExtensions
{
	private const int DAY_START_HOUR = 6;
	private const int NIGHT_START_HOUR = 18;

	/// <summary>
	/// Seconds from the given time until this time of day next starts; 0 when the time is already
	/// inside it. At 15:00, Night is 3 hours away and Day is 0. Rounded up to whole seconds, so that
	/// the time plus the delay (AddSeconds drops part of a tick) is inside it.
	/// </summary>
	public static double GetDelay(this TimeOfDay timeOfDay, DateTime time)
	{
		bool isDay = time.Hour >= DAY_START_HOUR && time.Hour < NIGHT_START_HOUR;
		if ((timeOfDay == TimeOfDay.Day) == isDay)
		{
			return 0;
		}
		int startHour = timeOfDay == TimeOfDay.Day ? DAY_START_HOUR : NIGHT_START_HOUR;
		double delay = TimeSpan.FromHours(startHour).TotalSeconds - time.TimeOfDay.TotalSeconds;
		return Math.Ceiling(delay < 0 ? delay + TimeSpan.FromDays(1).TotalSeconds : delay);
	}
}
