/*
 * News item saying a friend beat the player's score for a fish. It shows that fish as the icon and
 * names the friend and fish in the description.
 */
using System;
using System.Collections;

public class FriendScoreNews : FriendFishNews
{
    public FriendScoreNews(DateTime timestamp, string valnevexId, string displayName, string fishId, float scale) :
        base(timestamp, valnevexId, displayName, fishId, scale)
    {
        Type = NewsType.friendScore;
    }

    public FriendScoreNews(Hashtable ht)
    {
        // FromData then overwrites Type with the value parsed from the table's Type key.
        // NewsFactory only calls this constructor when that key parsed as friendScore, so the two
        // agree.
        Type = NewsType.friendScore;
        FromData(ht);
    }

    public override UnityEngine.GameObject GetIcon()
    {
        return WidgetFish.Create(Databases.FishDB.GetFishConfig(_fishId), false).gameObject;
    }

    public override LocalizedText GetTitle()
    {
        return new LocalizedText("txt_friendScoreBeatenTitle");
    }

    public override LocalizedText GetDescription()
    {
        string displayName = GetDisplayName();
        string fishName = Databases.FishDB.GetFishConfig(_fishId).GetName();
        return new LocalizedText("txt_friendScoreBeatenDescr", displayName.Localize(), fishName.Localize());
    }
}
