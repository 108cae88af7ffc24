using System.Collections;

/// <summary>
/// The section of the locations. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerLocationsProfile : Profile
{
	public PlayerLocationsProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
