/// <summary>
/// An amount of one kind of loot.
/// </summary>
public class Inventory
{
	public Inventory(string lootId, int amount)
	{
		LootId = lootId;
		Amount = amount;
	}

	public string LootId { get; private set; }

	public int Amount { get; private set; }
}
