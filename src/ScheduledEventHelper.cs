using System;

public static class ScheduledEventHelper
{
	/// <summary>
	/// Duration and repeat are in seconds. With repeat 0 the schedule is one event, start to end
	/// (or start plus duration when end is MinValue). With a repeat, instances of length duration
	/// start at start + k * repeat: the one running now, or the next one when none is running or
	/// forceNext is set; an end other than MinValue stops instances from starting at or after it.
	/// Null when start is MaxValue (no schedule) or the whole schedule is over.
	/// </summary>
	public static ScheduledEvent GetScheduledEvent(DateTime start, DateTime end, int duration, int repeat, bool forceNext)
	{
		if (start == DateTime.MaxValue)
		{
			return null;
		}

		if (repeat == 0)
		{
			ScheduledEvent single = new ScheduledEvent(start, end == DateTime.MinValue ? start.AddSeconds(duration) : end);
			return single.IsExpired() ? null : single;
		}

		DateTime now = DateTime.UtcNow;
		long k = 0;
		if (now >= start)
		{
			k = (long)((now - start).TotalSeconds / repeat);
			// Move on when the instance containing the time slot has ended, or when asked.
			if (forceNext || now >= start.AddSeconds((double)k * repeat + duration))
			{
				k++;
			}
		}

		DateTime instanceStart = start.AddSeconds((double)k * repeat);
		if (end != DateTime.MinValue && instanceStart >= end)
		{
			return null;
		}
		return new ScheduledEvent(instanceStart, instanceStart.AddSeconds(duration));
	}
}
