using System;
using System.Globalization;

/// <summary>
/// One instance of a tournament's schedule, from StartDate (inclusive) to EndDate (exclusive), in
/// UTC on the calendar clock.
/// </summary>
public class ScheduledEvent
{
	public ScheduledEvent(DateTime startDate, DateTime endDate)
	{
		StartDate = startDate;
		EndDate = endDate;
	}

	public DateTime StartDate { get; private set; }

	public DateTime EndDate { get; private set; }

	public bool IsActive()
	{
		DateTime now = DateTime.UtcNow;
		return now >= StartDate && now < EndDate;
	}

	public bool IsExpired()
	{
		return DateTime.UtcNow >= EndDate;
	}

	/// <summary>
	/// Seconds until the end, never below 0.
	/// </summary>
	public float GetSecondsLeft()
	{
		return (float)Math.Max(0, (EndDate - DateTime.UtcNow).TotalSeconds);
	}

	/// <summary>
	/// A timer running out at the end, or null once expired.
	/// </summary>
	public Timer GetTimer()
	{
		return IsExpired() ? null : new Timer(GetSecondsLeft());
	}

	/// <summary>
	/// The start to the minute, e.g. "202401310000": it tells the instances of a repeating
	/// schedule apart, so it names their leaderboards.
	/// </summary>
	public override string ToString()
	{
		return StartDate.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture);
	}
}
