using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// The saved store: one JSON object in "Preferences.json" under Application.persistentDataPath,
/// read on first use and written by TrySave.
/// </summary>
public static class Preference
{
	private const string FILE_NAME = "Preferences.json";

	private static Hashtable _data;

	private static string GetPath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}

	/// <summary>
	/// The live table: changes to it are saved by the next TrySave.
	/// </summary>
	public static Hashtable Data()
	{
		if (_data == null)
		{
			string path = GetPath();
			_data = File.Exists(path) ? File.ReadAllText(path).hashtableFromJson() : null;
			if (_data == null)
			{
				_data = new Hashtable();
			}
		}
		return _data;
	}

	public static Hashtable GetHashtable(string key, Hashtable defaultValue)
	{
		Hashtable value = Data()[key] as Hashtable;
		return value != null ? value : defaultValue;
	}

	public static void SetHashtable(string key, Hashtable table)
	{
		Data()[key] = table;
	}

	/// <summary>
	/// Lets listeners write their data in first (BeforePreferenceSave), then writes the file.
	/// </summary>
	public static void TrySave(bool pause)
	{
		SystemEvents.OnBeforePreferenceSave(pause);
		File.WriteAllText(GetPath(), Data().toJson());
	}
}
