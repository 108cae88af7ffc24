/*
 * Builds a Mission from either a MissionConfig or a Hashtable, each with an income context.
 */
using System.Collections;

public interface IMissionFactory
{
	Mission Create(MissionConfig config, EventContextIncome context);

	Mission Create(Hashtable data, EventContextIncome context);
}
