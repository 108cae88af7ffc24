using System.Collections;

/// <summary>
/// The section of the player's options. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerOptionsProfile : Profile
{
	public PlayerOptionsProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
