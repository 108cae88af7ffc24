/// <summary>
/// A world groups locations; LootId is the currency its fish sell for.
/// </summary>
public struct WorldConfig
{
	public static WorldConfig Invalid = new WorldConfig() { Id = "invalid" };

	public string Id;
	public string LootId;
	public bool Active;

	public bool IsValid() { return Id != Invalid.Id; }

	public bool IsActive() { return Active; }

	/// <summary>
	/// The localization key of the world's name.
	/// </summary>
	public string GetName() { return "txt_" + Id; }

	public LocalizedText GetTitle() { return new LocalizedText(GetName()); }

	public string GetTMProSprite() { return InlineSpriteHelper.GetTMProSprite(Id); }
}
