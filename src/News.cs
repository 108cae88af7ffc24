/*
 * Abstract base for news feed items. It holds a timestamp and a read flag and writes them, along
 * with the item's type, into a Hashtable. Subclasses supply feed membership, icon, title and
 * description, and extend FromData and ToJsonData with their own fields.
 */
using Frankfurt;
using System;
using System.Collections;
using UnityEngine;

public abstract class News : INews, IComparable
{
    private bool _isRead;
    private DateTime _timestamp;

    public abstract bool IsNewsFeedType(NewsFeedType type);
    public abstract GameObject GetIcon();
    public abstract LocalizedText GetTitle();
    public abstract LocalizedText GetDescription();

    public News()
    {
        // New items start unread; loaded items take the flag from data.
        _isRead = false;
    }

    public News(DateTime timestamp) : this()
    {
        _timestamp = timestamp;
    }

    #region INews implementation

    public NewsType Type { get; protected set; }

    public DateTime GetTimestamp()
    {
        return _timestamp;
    }

    public bool IsRead()
    {
        return _isRead;
    }

    public void Read()
    {
        _isRead = true;
    }

    #endregion //INews implementation

    #region JSON loading

    protected virtual void FromData(Hashtable data)
    {
        // A missing or unknown Type parses to NewsType.invalid.
        Type = EnumUtil.Parse<NewsType>(JsonUtil.ExtractString(data, "Type", string.Empty, true), NewsType.invalid, true);
        // Stored as a UTC Windows file time. A missing value reads as 0, which is the start of the
        // file time epoch.
        _timestamp = DateTime.FromFileTimeUtc(JsonUtil.ExtractLong(data, "Timestamp", 0, true));
        _isRead = JsonUtil.ExtractBool(data, "IsRead", true, true);
    }

    public virtual Hashtable ToJsonData()
    {
        return new Hashtable()
        {
            {"Type", Type.ToString()},
            {"Timestamp", _timestamp.ToFileTimeUtc()},
            {"IsRead", _isRead}
        };
    }

    #endregion //JSON saving

    public virtual void Execute()
    {
        // Intentionally left blank.
    }

    public int CompareTo(object o)
    {
        News n = o as News;
        if (n != null)
        {
            // Reversed order, so sorting puts newer items first: with this item at time 10 and the
            // other at 20, the result is 1 and this item sorts after. Objects that are not News
            // compare as equal.
            return n.GetTimestamp().CompareTo(_timestamp);
        }
        return 0;
    }
}
