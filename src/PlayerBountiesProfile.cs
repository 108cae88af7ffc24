using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The current bounties: missions built from the "missionBounty" config whose rewards count as
/// bounty income. Saved as { "Bounties": [mission, ...] }.
/// </summary>
public class PlayerBountiesProfile : Profile
{
	private const int BOUNTY_COUNT = 3;

	private List<Mission> _bounties;

	public PlayerBountiesProfile(Hashtable data) : base(data)
	{
		_bounties = new List<Mission>();
		foreach (Hashtable missionData in JsonUtil.ExtractArrayList(data, "Bounties", new ArrayList(), false))
		{
			Mission mission = MissionFactory.Create(missionData, new EventContextIncomeBounty());
			if (mission != null)
			{
				_bounties.Add(mission);
			}
		}
	}

	/// <summary>
	/// A player without bounties gets new ones. They are built here, not on load, because building
	/// reads the current player's progress.
	/// </summary>
	public override void Init()
	{
		if (_bounties.Count == 0)
		{
			ResetBounties();
		}
		base.Init();
	}

	public override Hashtable ToJsonData()
	{
		ArrayList bounties = new ArrayList();
		foreach (Mission mission in _bounties)
		{
			bounties.Add(mission.ToJsonData());
		}
		return new Hashtable { { "Bounties", bounties } };
	}

	public bool IsBounty(Mission mission)
	{
		return _bounties.Contains(mission);
	}

	public List<Mission> GetCurrentBounties()
	{
		return _bounties;
	}

	/// <summary>
	/// Drops the current bounties and builds new ones.
	/// </summary>
	public void ResetBounties()
	{
		_bounties.Clear();
		for (int i = 0; i < BOUNTY_COUNT; i++)
		{
			Mission mission = MissionFactory.CreateBounty();
			if (mission != null)
			{
				_bounties.Add(mission);
			}
		}
	}
}
