/// <summary>
/// Gives the player a fixed amount of one kind of loot per call.
/// </summary>
public class CheatExtraLoot
{
	private const int COINS = 10000;
	private const int CASH = 100;
	private const int CANDIES = 100;
	private const int TROPHIES = 10;
	private const int XP = 1000;

	public void AddCoins()
	{
		Add(LootDatabase.LOOT_COIN_ID, COINS);
	}

	public void AddCash()
	{
		Add(LootDatabase.LOOT_CASH_ID, CASH);
	}

	public void AddCandies()
	{
		Add(LootDatabase.LOOT_CANDY_ID, CANDIES);
	}

	/// <summary>
	/// Tournament medals.
	/// </summary>
	public void AddTrophies()
	{
		Add(LootDatabase.LOOT_TOURNAMENT_MEDAL_ID, TROPHIES);
	}

	public void AddXP()
	{
		Add(LootDatabase.LOOT_XP_ID, XP);
	}

	private void Add(string lootId, int amount)
	{
		// No action names a cheat.
		Player.Current.Loot.AddLoot(lootId, amount, new EventContextIncome(EventContextAction.invalid));
	}
}
