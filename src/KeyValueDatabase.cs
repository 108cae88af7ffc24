using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Named settings from the "KeyValue" table (columns Key and Value), e.g. timers and reward
/// definitions.
/// </summary>
public class KeyValueDatabase : IDatabase
{
	private Dictionary<string, string> _values = new Dictionary<string, string>();

	public string GetConfigName()
	{
		return "KeyValue";
	}

	public void ParseConfig(string config)
	{
		_values = new Dictionary<string, string>();
		CSVData csv = new CSVData(config, '\t');
		for (int i = 0; i < csv.Count; i++)
		{
			string key = csv.GetString(i, "Key");
			string value = csv.GetString(i, "Value");
			if (key != string.Empty && value != string.Empty)
			{
				_values[key] = value;
			}
		}
	}

	/// <summary>
	/// The value converted to T with the invariant culture; the default when the key is absent.
	/// </summary>
	public T Get<T>(string key, T defaultValue)
	{
		string value;
		if (_values.TryGetValue(key, out value))
		{
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
		return defaultValue;
	}
}
