using System.Collections;

/// <summary>
/// The section of the rewards. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerRewardProfile : Profile
{
	public PlayerRewardProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
