using System.Collections;

/// <summary>
/// The section of the rewards: it gives the player what a claimed mission and a game update are
/// worth. Nothing of it is saved apart from its loaded table, which it writes back.
/// </summary>
public class PlayerRewardProfile : Profile
{
	public PlayerRewardProfile(Hashtable data) : base(data)
	{
	}

	protected override void RegisterEvents()
	{
		GameEvents.MissionClaimedEvent += OnMissionClaimed;
		GameEvents.GameUpdateRewardRedeemedEvent += OnGameUpdateRewardRedeemed;
	}

	protected override void UnregisterEvents()
	{
		GameEvents.MissionClaimedEvent -= OnMissionClaimed;
		GameEvents.GameUpdateRewardRedeemedEvent -= OnGameUpdateRewardRedeemed;
	}

	private void OnMissionClaimed(Mission mission)
	{
		mission.GetReward().Redeem();
	}

	private void OnGameUpdateRewardRedeemed(IReward reward)
	{
		if (reward != null)
		{
			reward.Redeem();
		}
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
