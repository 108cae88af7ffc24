using UnityEngine;

/// <summary>
/// A kind of loot. A convertible loot is worth ConversionRate of ConversionLootId per unit.
/// </summary>
public struct LootConfig
{
	public static LootConfig Invalid = new LootConfig() { Id = "invalid" };

	public string Id;
	public string ConversionLootId;
	public float ConversionRate;

	public bool IsValid() { return Id != Invalid.Id; }

	public bool IsConvertible() { return !string.IsNullOrEmpty(ConversionLootId); }

	/// <summary>
	/// What an amount of this loot is worth in its conversion loot, rounded to the nearest unit.
	/// </summary>
	public Price GetConversionPrice(int amount)
	{
		return new Price(ConversionLootId, Mathf.RoundToInt(amount * ConversionRate));
	}
}
