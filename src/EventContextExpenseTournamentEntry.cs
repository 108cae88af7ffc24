/// <summary>
/// Expense of a tournament's entry fee.
/// </summary>
public class EventContextExpenseTournamentEntry : EventContextExpense
{
	public EventContextExpenseTournamentEntry(TournamentConfig config) : base(EventContextAction.tournamentEntryFee)
	{
		Config = config;
	}

	/// <summary>
	/// The tournament that was entered.
	/// </summary>
	public TournamentConfig Config { get; private set; }
}
