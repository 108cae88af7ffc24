public static class StringUtil
{
	/// <summary>
	/// "catchFish" gives "CatchFish"; an empty text stays empty.
	/// </summary>
	public static string UppercaseFirst(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return char.ToUpperInvariant(text[0]) + text.Substring(1);
	}
}
