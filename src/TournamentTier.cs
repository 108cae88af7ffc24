using System;

/// <summary>
/// A reward tier: a portion of the players, ranked from the top. Tiers count from 1.
/// </summary>
public struct TournamentTier
{
	public static TournamentTier Invalid = new TournamentTier(-1, 0f, false);

	private float _portion;

	public TournamentTier(int tier, float portion, bool isLastTier)
	{
		Tier = tier;
		_portion = portion;
		IsLastTier = isLastTier;
	}

	public int Tier { get; private set; }

	public bool IsLastTier { get; private set; }

	public bool IsValid()
	{
		return Tier > 0;
	}

	/// <summary>
	/// The tier's share of the players, rounded, and at least 1. Example: 0.1 of 100 gives 10. The
	/// last tier counts them all, so the players that rounding leaves out still fall in it.
	/// </summary>
	public int GetPlayerNumber(long total)
	{
		return IsLastTier ? (int)total : Math.Max(1, (int)Math.Round(total * (double)_portion));
	}

	public string GetTournamentRewardId(TournamentConfig config, ModeConfig modeConfig)
	{
		return config.RewardPrefix + "Tier" + Tier;
	}
}
