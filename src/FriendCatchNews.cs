using System;
using System.Collections;

public class FriendCatchNews : FriendFishNews
{
	public FriendCatchNews(DateTime timestamp, string valnevexId, string displayName, string fishId, float scale) :
		base(timestamp, valnevexId, displayName, fishId, scale)
	{
		Type = NewsType.friendCatch;
	}

	/// <summary>
	/// Used by NewsFactory when loading; FromData then reads the saved "Type".
	/// </summary>
	public FriendCatchNews(Hashtable ht)
	{
		Type = NewsType.friendCatch;
		FromData(ht);
	}

	public override UnityEngine.GameObject GetIcon()
	{
		return WidgetFish.Create(Databases.FishDB.GetFishConfig(_fishId), false).gameObject;
	}

	public override LocalizedText GetTitle()
	{
		return new LocalizedText("txt_friendCatchNewsTitle");
	}

	/// <summary>
	/// The friend, the fish and the rating its scale gives.
	/// </summary>
	public override LocalizedText GetDescription()
	{
		string fishName = Databases.FishDB.GetFishConfig(_fishId).GetName();
		Rating rating = FishFactory.FishGeneration.ComputeRatingFromFactor(_scale);
		return new LocalizedText("txt_friendCatchNewsDescr", GetDisplayName(), fishName.Localize(), rating.GetTMProSprite());
	}
}
