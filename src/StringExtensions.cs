public static class StringExtensions
{
	/// <summary>
	/// The key's text in the current language, or the text itself when it is not a key.
	/// </summary>
	public static string Localize(this string key)
	{
		return LocalizationManager.GetString(key);
	}
}
