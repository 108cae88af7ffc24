using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's wallet: an amount per loot id, saved as { lootId: amount }.
/// </summary>
public class PlayerLootProfile : Profile
{
	private Dictionary<string, int> _loot;

	public PlayerLootProfile(Hashtable data) : base(data)
	{
		_loot = new Dictionary<string, int>();
		foreach (object key in data.Keys)
		{
			_loot[(string)key] = JsonUtil.ExtractInt(data, (string)key, 0);
		}
	}

	public override Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		foreach (KeyValuePair<string, int> loot in _loot)
		{
			data[loot.Key] = loot.Value;
		}
		return data;
	}

	public int GetLootAmount(string lootId)
	{
		int amount;
		_loot.TryGetValue(lootId, out amount);
		return amount;
	}

	/// <summary>
	/// Adds delta (negative to spend) and raises InventoryChanged with the loot's new total, the
	/// delta and the context.
	/// </summary>
	public void AddLoot(string lootId, int delta, EventContext context)
	{
		int amount = GetLootAmount(lootId) + delta;
		_loot[lootId] = amount;
		GameEvents.OnInventoryChanged(new Inventory(lootId, amount), delta, context);
	}
}
