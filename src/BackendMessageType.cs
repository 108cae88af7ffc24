/// <summary>
/// Backend message kinds; invalid is -1, so message through tournamentScore take 0 to 4.
/// </summary>
public enum BackendMessageType
{
	invalid = -1,
	message,
	friendScore,
	friendCatch,
	friendTournament,
	tournamentScore
}
