using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// General stats: the totals of XP, coins and cash ever collected, kept up from every inventory
/// gain. Saved as { statName: total }.
/// </summary>
public class PlayerStatsProfile : Profile
{
	private Dictionary<StatsType, double> _stats;

	public PlayerStatsProfile(Player player, Hashtable data) : base(data)
	{
		_stats = new Dictionary<StatsType, double>();
		foreach (StatsType type in Enum.GetValues(typeof(StatsType)))
		{
			_stats[type] = JsonUtil.ExtractLong(data, type.ToString(), 0);
		}
	}

	protected override void RegisterEvents()
	{
		GameEvents.InventoryChangedEvent += OnInventoryChanged;
	}

	protected override void UnregisterEvents()
	{
		GameEvents.InventoryChangedEvent -= OnInventoryChanged;
	}

	public override Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		foreach (KeyValuePair<StatsType, double> stat in _stats)
		{
			data[stat.Key.ToString()] = (long)stat.Value;
		}
		return data;
	}

	public double GetGeneralStat(StatsType type)
	{
		return _stats[type];
	}

	/// <summary>
	/// Only gains count; spending does not lower the collected totals.
	/// </summary>
	private void OnInventoryChanged(Inventory inventory, int delta, EventContext context)
	{
		if (delta <= 0)
		{
			return;
		}
		switch (inventory.LootId)
		{
		case LootDatabase.LOOT_XP_ID:
			_stats[StatsType.lootXPCollected] += delta;
			break;
		case LootDatabase.LOOT_COIN_ID:
			_stats[StatsType.lootCoinsCollected] += delta;
			break;
		case LootDatabase.LOOT_CASH_ID:
			_stats[StatsType.lootCashCollected] += delta;
			break;
		}
	}
}
