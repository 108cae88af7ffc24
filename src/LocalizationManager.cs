using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, read on first use from the "Strings" table: a Key column, then one column per
/// language. A missing or empty text falls back to English, then to the key itself.
/// </summary>
public static class LocalizationManager
{
	private const string DEFAULT_LANGUAGE = "en";

	private static CSVData _strings;
	private static Dictionary<string, int> _rows;

	public static string CurrentLanguage { get; set; } = DEFAULT_LANGUAGE;

	private static Dictionary<string, int> Rows()
	{
		if (_rows == null)
		{
			_strings = new CSVData(Resources.Load<TextAsset>("Strings").text, '\t');
			_rows = new Dictionary<string, int>();
			for (int i = 0; i < _strings.Count; i++)
			{
				_rows[_strings.GetString(i, "Key")] = i;
			}
		}
		return _rows;
	}

	public static bool HasKey(string key)
	{
		return Rows().ContainsKey(key);
	}

	public static string GetString(string key)
	{
		return GetString(key, CurrentLanguage);
	}

	public static string GetString(string key, string language)
	{
		int row;
		if (!Rows().TryGetValue(key, out row))
		{
			return key;
		}
		string text = _strings.GetString(row, language);
		if (text == string.Empty)
		{
			text = _strings.GetString(row, DEFAULT_LANGUAGE);
		}
		return text != string.Empty ? text : key;
	}
}
