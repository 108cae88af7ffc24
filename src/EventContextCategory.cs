/// <summary>
/// Event categories numbered 0 to 6 in declared order, so sessionActivity is the default.
/// </summary>
public enum EventContextCategory
{
	sessionActivity,
	gameplay,
	inAppPurchase,
	inGameExpense,
	inGameIncome,
	cloud,
	social
}
