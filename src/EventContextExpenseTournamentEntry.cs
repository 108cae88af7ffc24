/// <summary>
/// Expense of a tournament's entry fee.
/// </summary>
public class EventContextExpenseTournamentEntry : EventContextExpense
{
	public EventContextExpenseTournamentEntry(TournamentConfig config) : base(EventContextAction.tournamentEntryFee)
	{
	}
}
