using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

/// <summary>
/// JSON text to and from the game's loose data: objects are Hashtables, arrays ArrayLists,
/// integers longs, other numbers doubles.
/// </summary>
public static class MiniJsonExtensions
{
	/// <summary>
	/// Null when the text is not JSON or not an array.
	/// </summary>
	public static ArrayList arrayListFromJson(this string json)
	{
		return FromJson(json) as ArrayList;
	}

	/// <summary>
	/// Null when the text is not JSON or not an object.
	/// </summary>
	public static Hashtable hashtableFromJson(this string json)
	{
		return FromJson(json) as Hashtable;
	}

	public static string toJson(this Hashtable table)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
			{
				Write(writer, table);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	private static object FromJson(string json)
	{
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return Read(document.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	private static object Read(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = Read(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(Read(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long integer;
				return element.TryGetInt64(out integer) ? (object)integer : element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}

	/// <summary>
	/// Dictionaries become objects and lists arrays; any other value that is not text, a bool or a
	/// number is written as its text.
	/// </summary>
	private static void Write(Utf8JsonWriter writer, object value)
	{
		if (value == null)
		{
			writer.WriteNullValue();
		}
		else if (value is IDictionary)
		{
			writer.WriteStartObject();
			foreach (DictionaryEntry entry in (IDictionary)value)
			{
				writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
				Write(writer, entry.Value);
			}
			writer.WriteEndObject();
		}
		else if (value is IList)
		{
			writer.WriteStartArray();
			foreach (object item in (IList)value)
			{
				Write(writer, item);
			}
			writer.WriteEndArray();
		}
		else if (value is bool)
		{
			writer.WriteBooleanValue((bool)value);
		}
		else if (value is float)
		{
			writer.WriteNumberValue((float)value);
		}
		else if (value is double || value is decimal)
		{
			writer.WriteNumberValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}
		else if (value is int || value is long || value is short || value is byte || value is uint)
		{
			writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
		}
		else
		{
			writer.WriteStringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
