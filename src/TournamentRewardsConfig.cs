/*
 * Holds one row of tournament reward settings for a tier: up to two loot items with amounts and
 * world multipliers, two bait entries and two gear ids.
 */
using System;
public struct TournamentRewardsConfig {

	public static TournamentRewardsConfig Invalid = new TournamentRewardsConfig{ Id = String.Empty, Tier = -1 };
	
	public string Id;
	public int Tier;
	public string Loot1Id;
	public int Loot1Amount;
	public float Loot1WorldMultiplier;
	public string Loot2Id;
	public int Loot2Amount;
	public float Loot2WorldMultiplier;
	public string Bait1Type;
	public int Bait1Amount;
	public string Bait2Type;
	public int Bait2Amount;
	public string GearId1;
	public string GearId2;

	public bool IsValid()
	{
		return !string.IsNullOrEmpty(Id);
	}
}
