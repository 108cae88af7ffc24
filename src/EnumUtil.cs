using System;

public static class EnumUtil
{
	/// <summary>
	/// Reads an enum member by name (or number); empty or unknown text gives the default.
	/// </summary>
	public static T Parse<T>(string text, T defaultValue, bool ignoreCase = false) where T : struct
	{
		T value;
		return Enum.TryParse<T>(text, ignoreCase, out value) ? value : defaultValue;
	}
}
