/*
 * Adds a fish id and a scale to friend news, read from and written to the same JSON table as the
 * base fields.
 */
using System;
using System.Collections;

/// <summary>
/// News about a friend and one fish, of some scale factor.
/// </summary>
public abstract class FriendFishNews : FriendNews
{
	protected string _fishId;
	protected float _scale;

	public FriendFishNews() { }

	public FriendFishNews(DateTime timestamp, string valnevexId, string displayName, string fishId, float scale) :
		base(timestamp, valnevexId, displayName)
	{
		_fishId = fishId;
		_scale = scale;
	}

	protected override void FromData(Hashtable data)
	{
		_fishId = JsonUtil.ExtractString(data, "FishId", string.Empty, true);
		// A missing key logs a warning; Scale then defaults to 1 and FishId to an empty string.
		_scale = JsonUtil.ExtractFloat(data, "Scale", 1f, true);
		base.FromData(data);
	}

	public override Hashtable ToJsonData()
	{
		Hashtable data = base.ToJsonData();
		data["FishId"] = _fishId;
		data["Scale"] = _scale;
		return data;
	}
}
