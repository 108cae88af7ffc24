/// <summary>
/// Where a tapped notice leads.
/// </summary>
public enum LocationNotificationTarget
{
	aquarium,
	achievement,
	friendScore,
	friendCatch,
	museums,
	tournamentScore,
	tournamentEnded,
	fishingCrewTournamentEnded
}
