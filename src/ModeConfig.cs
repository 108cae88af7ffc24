/// <summary>
/// A tournament mode: what is scored, at which location (full id, e.g. "world1_1"), and whether a
/// bigger score ranks higher.
/// </summary>
public struct ModeConfig
{
	public static ModeConfig Invalid = new ModeConfig { Id = "invalid" };

	public string Id;
	public string LocationId;
	public ModeType Type;
	public bool BiggerIsBetter;

	public bool IsValid()
	{
		return Id != Invalid.Id;
	}
}
