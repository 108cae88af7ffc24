/// <summary>
/// How rare a fish or gear is, from Common (1) to Legendary (5); None (-1) means "not chosen".
/// </summary>
public enum Rarity
{
	None = -1,
	Common = 1,
	Uncommon,
	Rare,
	Epic,
	Legendary
}
