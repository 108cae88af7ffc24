using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// A countdown on the calendar clock (DateTime.UtcNow), so it keeps running while the game is
/// closed. Saved as its end date.
/// </summary>
public class Timer
{
	private DateTime _endDate;

	public Timer(double seconds)
	{
		_endDate = DateTime.UtcNow.AddSeconds(seconds);
	}

	private Timer(DateTime endDate)
	{
		_endDate = endDate;
	}

	/// <summary>
	/// Seconds left, never below 0.
	/// </summary>
	public float GetRemainingTime()
	{
		return (float)Math.Max(0, (_endDate - DateTime.UtcNow).TotalSeconds);
	}

	public Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		data["EndDate"] = _endDate.ToString("o", CultureInfo.InvariantCulture);
		return data;
	}

	/// <summary>
	/// Null for null data; a missing or unreadable end date gives a timer that has run out.
	/// </summary>
	public static Timer FromJsonData(Hashtable data)
	{
		if (data == null)
		{
			return null;
		}
		return new Timer(TimeUtil.SafeParse(JsonUtil.ExtractString(data, "EndDate", string.Empty), DateTime.UtcNow));
	}
}
