using System.Collections;

/// <summary>
/// An amount of loot to pay. Saved as { "LootId", "Amount" }.
/// </summary>
public class Price : Inventory
{
	public Price(string lootId, int amount) : base(lootId, amount)
	{
	}

	public Price(Inventory inventory) : base(inventory.LootId, inventory.Amount)
	{
	}

	public static Price FromJsonData(Hashtable data)
	{
		return new Price(JsonUtil.ExtractString(data, "LootId", string.Empty), JsonUtil.ExtractInt(data, "Amount", 0));
	}

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "LootId", LootId },
			{ "Amount", Amount }
		};
	}
}
