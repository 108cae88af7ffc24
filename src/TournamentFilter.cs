/// <summary>
/// Which tournaments a list keeps: crew ones, personal ones, or all.
/// </summary>
public enum TournamentFilter
{
	FishingCrew,
	Personal,
	All
}
