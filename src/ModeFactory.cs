public class ModeFactory
{
	/// <summary>
	/// Null for an invalid config.
	/// </summary>
	public static Mode Create(ModeConfig config)
	{
		return config.IsValid() ? new Mode(config) : null;
	}
}
