/*
 * Base for news items about a friend. It keeps the friend's id and a saved display name, and looks
 * the friend up in the social manager's friend list. Both fields are read from and written to the
 * Hashtable save format on top of what News stores. Such items belong only to the friends feed,
 * and executing one does nothing.
 */
using Frankfurt;
using System;
using System.Collections;

public abstract class FriendNews : News
{
    private string _friendId;
    private string _displayName;

    /// <summary>
    /// Used by subclasses that fill the fields afterwards through FromData.
    /// </summary>
    public FriendNews() { }

    public FriendNews(DateTime timestamp, string valnevexId, string displayName) : base(timestamp)
    {
        _friendId = valnevexId;
        _displayName = displayName;
    }

    protected ValnevexFriend GetFriend()
    {
        return AutoSingleton<Frankfurt.SocialManager>.Instance.Friends.GetFriend(_friendId);
    }

    /// <summary>
    /// Prefers the friend's current name and falls back to the stored name when the friend is not
    /// in the list or has an empty name.
    /// </summary>
    protected string GetDisplayName()
    {
        ValnevexFriend friend = GetFriend();
        if (friend != null)
        {
            string displayName = friend.GetDisplayName();
            if (!string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }
        }
        return _displayName;
    }

    protected override void FromData(Hashtable data)
    {
        _friendId = JsonUtil.ExtractString(data, "FriendId", string.Empty, true);
        _displayName = JsonUtil.ExtractString(data, "DisplayName", string.Empty, true);
        base.FromData(data);
    }

    public override Hashtable ToJsonData()
    {
        Hashtable data = base.ToJsonData();
        data["FriendId"] = _friendId;
        // Saves the resolved name rather than _displayName, so a reload keeps the latest name seen
        // even if the friend later drops off the list.
        data["DisplayName"] = GetDisplayName();
        return data;
    }

    public override bool IsNewsFeedType(NewsFeedType type)
    {
        return type == NewsFeedType.friends;
    }

    public override UnityEngine.GameObject GetIcon()
    {
        ValnevexFriend friend = GetFriend();
        // When no friend is found, an empty URL is passed.
        return ImageHelper.CreateImageFromUrl((friend == null) ? string.Empty : friend.PictureUrl, null);
    }

    public override void Execute()
    {
        // Intentionally left blank.
    }
}
