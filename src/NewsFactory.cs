/*
 * Rebuilds saved news items from their Hashtable form, choosing the concrete class by the Type
 * key.
 */
using Frankfurt;
using System.Collections;
using UnityEngine;

public class NewsFactory : MonoBehaviour
{
    public static INews Create(Hashtable ht)
    {
        NewsType type = EnumUtil.Parse(JsonUtil.ExtractString(ht, "Type", string.Empty, true), NewsType.invalid, true);
        if (type != NewsType.invalid)
        {
            return Create(type, ht);
        }
        Debug.LogWarning("Invalid type. Unable to process news.");
        return null;
    }

    /// <summary>
    /// Only friendScore and friendCatch are built. An invalid or any other type logs a warning and
    /// yields null, so callers must expect null.
    /// </summary>
    private static INews Create(NewsType type, Hashtable ht)
    {
        INews news = null;
        switch (type)
        {
        case NewsType.friendScore:
            news = new FriendScoreNews(ht);
            break;
        case NewsType.friendCatch:
            news = new FriendCatchNews(ht);
            break;
        default:
            Debug.LogWarning(string.Format("{0} news not supported", type.ToString()));
            break;
        }
        return news;
    }
}
