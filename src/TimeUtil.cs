using System;
using System.Globalization;
using System.Text;

public static class TimeUtil
{
	/// <summary>
	/// Writes a duration with at most `parts` units, starting from its largest non-zero unit among
	/// days, hours, minutes and seconds; zero units are left out. 3725 seconds with 2 parts gives
	/// "1h 2m"; 3605 with 2 parts gives "1h"; nothing gives "0s".
	/// </summary>
	public static string FormatBuilder(double seconds, int parts)
	{
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
		int[] values = { (int)span.TotalDays, span.Hours, span.Minutes, span.Seconds };
		string[] units = { "d", "h", "m", "s" };
		StringBuilder builder = new StringBuilder();
		int used = 0;
		for (int i = 0; i < values.Length && used < parts; i++)
		{
			if (values[i] > 0 || used > 0)
			{
				used++;
				if (values[i] > 0)
				{
					builder.Append(builder.Length > 0 ? " " : string.Empty).Append(values[i]).Append(units[i]);
				}
			}
		}
		return builder.Length > 0 ? builder.ToString() : "0s";
	}

	/// <summary>
	/// Reads a date as UTC (text without a zone counts as UTC); unreadable text gives the default.
	/// </summary>
	public static DateTime SafeParse(string text, DateTime defaultValue)
	{
		DateTime date;
		if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out date))
		{
			return date;
		}
		return defaultValue;
	}
}
