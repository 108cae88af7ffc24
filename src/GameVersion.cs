/// <summary>
/// Holds the game's version string as a single compile-time constant.
/// </summary>
public static class GameVersion
{
	public const string VERSION = "3.0.1";
}
