using System.Collections;

/// <summary>
/// The section of the shop. Nothing reads it here, so it keeps its saved table as loaded and writes
/// it back.
/// </summary>
public class PlayerShopProfile : Profile
{
	public PlayerShopProfile(Hashtable data) : base(data)
	{
	}

	public override Hashtable ToJsonData()
	{
		return _data;
	}
}
