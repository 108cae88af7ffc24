using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A table read from separated text: the first row names the columns, each later non-blank row is
/// a record. A missing column or an empty cell reads as "", 0 or false; the TryGet methods give the
/// caller's default instead. Numbers are read with the invariant culture.
/// </summary>
public class CSVData
{
	private Dictionary<string, int> _columns = new Dictionary<string, int>();
	private List<string[]> _rows = new List<string[]>();

	public CSVData(string text, char separator)
	{
		string[] lines = text.Split('\n');
		string[] header = lines[0].TrimEnd('\r').Split(separator);
		for (int i = 0; i < header.Length; i++)
		{
			_columns[header[i].Trim()] = i;
		}
		for (int i = 1; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if (line.Trim().Length > 0)
			{
				_rows.Add(line.Split(separator));
			}
		}
	}

	public int Count
	{
		get { return _rows.Count; }
	}

	public string GetString(int row, string column)
	{
		int index;
		string[] cells = _rows[row];
		if (_columns.TryGetValue(column, out index) && index < cells.Length)
		{
			return cells[index].Trim();
		}
		return string.Empty;
	}

	public int GetInt(int row, string column)
	{
		return TryGetInt(row, column, 0);
	}

	public float GetFloat(int row, string column)
	{
		return TryGetFloat(row, column, 0f);
	}

	public bool GetBool(int row, string column)
	{
		return TryGetBool(row, column, false);
	}

	public int TryGetInt(int row, string column, int defaultValue)
	{
		int value;
		return int.TryParse(GetString(row, column), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public float TryGetFloat(int row, string column, float defaultValue)
	{
		float value;
		return float.TryParse(GetString(row, column), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	/// <summary>
	/// TRUE, true and 1 read as true; FALSE, false and 0 as false; anything else gives the default.
	/// </summary>
	public bool TryGetBool(int row, string column, bool defaultValue)
	{
		string cell = GetString(row, column);
		if (cell == "1" || string.Equals(cell, "true", StringComparison.OrdinalIgnoreCase))
		{
			return true;
		}
		if (cell == "0" || string.Equals(cell, "false", StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		return defaultValue;
	}
}
