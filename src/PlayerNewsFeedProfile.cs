using Frankfurt;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The news feed, newest first: a friend beat the player's score on a fish, or caught a fish.
/// Saved as { "News": [news, ...] }.
/// </summary>
public class PlayerNewsFeedProfile : Profile
{
	private List<INews> _news;

	public PlayerNewsFeedProfile(Hashtable data) : base(data)
	{
		_news = new List<INews>();
		foreach (Hashtable newsData in JsonUtil.ExtractArrayList(data, "News", new ArrayList(), false))
		{
			INews news = NewsFactory.Create(newsData);
			if (news != null)
			{
				_news.Add(news);
			}
		}
	}

	protected override void RegisterEvents()
	{
		GameEvents.FriendsLeaderboardScoreBeatenEvent += OnFriendScoreBeaten;
		GameEvents.FriendsCatchEvent += OnFriendCatch;
	}

	protected override void UnregisterEvents()
	{
		GameEvents.FriendsLeaderboardScoreBeatenEvent -= OnFriendScoreBeaten;
		GameEvents.FriendsCatchEvent -= OnFriendCatch;
	}

	public override Hashtable ToJsonData()
	{
		ArrayList news = new ArrayList();
		foreach (INews n in _news)
		{
			news.Add(n.ToJsonData());
		}
		return new Hashtable { { "News", news } };
	}

	public List<INews> GetNews()
	{
		return _news;
	}

	/// <summary>
	/// The friend's display name, or null when the sender is not in the friends list or the fish is
	/// not in the fish table: such news is dropped, as the game notices drop it.
	/// </summary>
	private string GetFriendName(string valnevexId, string fishId)
	{
		if (!Databases.FishDB.GetFishConfig(fishId).IsValid())
		{
			return null;
		}
		ValnevexFriend friend = AutoSingleton<SocialManager>.Instance.Friends.GetFriend(valnevexId);
		return friend != null ? friend.GetDisplayName() : null;
	}

	private void OnFriendScoreBeaten(DateTime time, FriendScoreContextData context)
	{
		// The leaderboard type is the fish id.
		string name = GetFriendName(context.ValnevexId, context.LeaderboardType);
		if (name != null)
		{
			_news.Insert(0, new FriendScoreNews(time, context.ValnevexId, name, context.LeaderboardType, 1f));
		}
	}

	private void OnFriendCatch(DateTime time, FriendCatchContextData context)
	{
		string name = GetFriendName(context.ValnevexId, context.FishId);
		if (name != null)
		{
			_news.Insert(0, new FriendCatchNews(time, context.ValnevexId, name, context.FishId, FishFactory.FishGeneration.GenerateFactorFromRating(context.FishRating)));
		}
	}
}
