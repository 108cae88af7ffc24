/// <summary>
/// Which tournaments a list keeps: crew ones or personal ones.
/// </summary>
public enum TournamentFilter
{
	FishingCrew,
	Personal
}
