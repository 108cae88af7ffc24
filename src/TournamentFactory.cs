/*
 * Creates Tournament objects, either from a config with its current schedule instance and a newly
 * built mode seeded from the instance start ticks, or from saved hashtable data.
 */
using System.Collections;

public class TournamentFactory
{
	public static Tournament Create(TournamentConfig config)
	{
		ModeConfig modeConfig = Databases.ModeDB.GetModeConfig(config.ModeId);
		ScheduledEvent scheduledEvent = config.GetScheduledEvent(false);
		Mode mode = ModeFactory.Create(modeConfig);

		if (mode != null)
		{
			// create a seed that is unique for each tournament
			mode.Seed = (int)scheduledEvent.StartDate.Ticks;
		}
		
		return new Tournament(config, mode, scheduledEvent);
	}

	public static Tournament Create(Hashtable ht)
	{
		return new Tournament(ht);
	}
}
