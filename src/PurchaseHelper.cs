using System;

/// <summary>
/// Pays prices from the player's wallet.
/// </summary>
public class PurchaseHelper
{
	/// <summary>
	/// Spends the price and calls onSuccess; when the player has too little of that loot, spends
	/// nothing and calls onFailure. Either callback may be null.
	/// </summary>
	public static void TryExpense(Price price, Action onSuccess, Action onFailure, EventContext context)
	{
		PlayerLootProfile loot = Player.Current.Loot;
		if (loot.GetLootAmount(price.LootId) >= price.Amount)
		{
			loot.AddLoot(price.LootId, -price.Amount, context);
			if (onSuccess != null)
			{
				onSuccess();
			}
		}
		else if (onFailure != null)
		{
			onFailure();
		}
	}
}
