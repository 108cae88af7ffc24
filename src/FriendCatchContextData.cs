using System.Collections;

/// <summary>
/// A friend caught a fish, at a rating. Saved with the rating's name.
/// </summary>
public struct FriendCatchContextData
{
	public string FishId;
	public string ValnevexId;
	public Rating FishRating;

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "FishId", FishId },
			{ "ValnevexId", ValnevexId },
			{ "FishRating", FishRating.ToString() }
		};
	}

	public static FriendCatchContextData FromJsonData(Hashtable data)
	{
		return new FriendCatchContextData
		{
			FishId = JsonUtil.ExtractString(data, "FishId", string.Empty),
			ValnevexId = JsonUtil.ExtractString(data, "ValnevexId", string.Empty),
			FishRating = EnumUtil.Parse(JsonUtil.ExtractString(data, "FishRating", string.Empty), Rating.None, true)
		};
	}
}
