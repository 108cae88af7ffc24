/// <summary>
/// Gets a rarity's inline sprite by the name "rarity" plus its enum name, e.g. "rarityEpic".
/// </summary>
public static class RarityExtensions
{
	public static string GetTMProSprite(this Rarity rarity)
	{
		return InlineSpriteHelper.GetTMProSprite("rarity" + rarity);
	}
}
