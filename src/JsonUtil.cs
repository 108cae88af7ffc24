using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads typed values out of parsed JSON tables. A null table, a missing key or a null value gives
/// the default, with a warning when logMissing is set. Numbers and text are converted with the
/// invariant culture.
/// </summary>
public static class JsonUtil
{
	public static string ExtractString(Hashtable table, string key, string defaultValue = "", bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	public static float ExtractFloat(Hashtable table, string key, float defaultValue = 0f, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) ? Convert.ToSingle(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	public static int ExtractInt(Hashtable table, string key, int defaultValue = 0, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	public static long ExtractLong(Hashtable table, string key, long defaultValue = 0, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) ? Convert.ToInt64(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	public static bool ExtractBool(Hashtable table, string key, bool defaultValue = false, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) ? Convert.ToBoolean(value, CultureInfo.InvariantCulture) : defaultValue;
	}

	/// <summary>
	/// A value that is not an object gives the default.
	/// </summary>
	public static Hashtable ExtractHashtable(Hashtable table, string key, Hashtable defaultValue = null, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) && value is Hashtable ? (Hashtable)value : defaultValue;
	}

	/// <summary>
	/// A value that is not an array gives the default.
	/// </summary>
	public static ArrayList ExtractArrayList(Hashtable table, string key, ArrayList defaultValue = null, bool logMissing = false)
	{
		object value;
		return TryExtract(table, key, logMissing, out value) && value is ArrayList ? (ArrayList)value : defaultValue;
	}

	private static bool TryExtract(Hashtable table, string key, bool logMissing, out object value)
	{
		value = table != null ? table[key] : null;
		if (value == null && logMissing)
		{
			Debug.LogWarning("JSON key missing: " + key);
		}
		return value != null;
	}
}
