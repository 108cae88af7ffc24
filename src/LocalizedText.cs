using System.Collections.Generic;

/// <summary>
/// Text resolved in a language when it is shown: a list of parts, each a string key (or, when the
/// key is not in the strings table, a format of its own) with its format arguments. Arguments that
/// are LocalizedTexts are resolved in the same language. The parts that are not empty are joined
/// by Separator.
/// </summary>
public class LocalizedText
{
	private struct Part
	{
		public string Key;
		public object[] Args;
	}

	private List<Part> _parts = new List<Part>();

	public LocalizedText()
	{
	}

	public LocalizedText(string key, params object[] args)
	{
		Add(key, args);
	}

	public static LocalizedText Empty
	{
		get { return new LocalizedText(); }
	}

	public string Separator { get; set; } = string.Empty;

	public LocalizedText Add(LocalizedText text)
	{
		return Add("{0}", text);
	}

	public LocalizedText Add(string key, params object[] args)
	{
		_parts.Add(new Part { Key = key, Args = args });
		return this;
	}

	public override string ToString()
	{
		return ToString(LocalizationManager.CurrentLanguage);
	}

	public string ToString(string language)
	{
		List<string> texts = new List<string>();
		foreach (Part part in _parts)
		{
			string text = LocalizationManager.HasKey(part.Key) ? LocalizationManager.GetString(part.Key, language) : part.Key;
			if (part.Args != null && part.Args.Length > 0)
			{
				object[] args = new object[part.Args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					LocalizedText nested = part.Args[i] as LocalizedText;
					args[i] = nested != null ? nested.ToString(language) : part.Args[i];
				}
				text = string.Format(text, args);
			}
			if (text != string.Empty)
			{
				texts.Add(text);
			}
		}
		return string.Join(Separator, texts);
	}
}
