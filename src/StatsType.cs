/// <summary>
/// The player's general stats: totals of loot collected over the whole game.
/// </summary>
public enum StatsType
{
	lootXPCollected,
	lootCoinsCollected,
	lootCashCollected
}
