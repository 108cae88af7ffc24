using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Builds a reward from its definition in the key-value table: a JSON array of
/// { "LootId", "Amount" }. One item gives a LootReward, several a ListReward, none (or no
/// definition) null.
/// </summary>
public class RewardFactory
{
	public static IReward Create(string rewardId, EventContext context)
	{
		string definition = Databases.KeyValueDB.Get<string>(rewardId, null);
		if (definition == null)
		{
			return null;
		}
		List<IReward> rewards = new List<IReward>();
		foreach (Hashtable item in MiniJsonExtensions.arrayListFromJson(definition))
		{
			Inventory inventory = new Inventory(JsonUtil.ExtractString(item, "LootId", string.Empty), JsonUtil.ExtractInt(item, "Amount", 0));
			rewards.Add(new LootReward(inventory, rewardId, context));
		}
		if (rewards.Count == 0)
		{
			return null;
		}
		return rewards.Count == 1 ? rewards[0] : new ListReward(rewards);
	}
}
