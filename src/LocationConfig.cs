/// <summary>
/// A fishing spot. Its Id is also the name of the scene that shows it; Index orders the locations
/// as the player unlocks them.
/// </summary>
public struct LocationConfig
{
	public static LocationConfig Invalid = new LocationConfig() { Id = "invalid" };

	public string Id;
	public string WorldId;
	public string WeatherId;
	public int Index;

	public bool IsValid() { return Id != Invalid.Id; }
}
