using System.Collections;

/// <summary>
/// The section of the invite ladder. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerInviteLadderProfile : Profile
{
	public PlayerInviteLadderProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
