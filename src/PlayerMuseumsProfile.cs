using System.Collections;

/// <summary>
/// The section of the museums. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerMuseumsProfile : Profile
{
	public PlayerMuseumsProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
