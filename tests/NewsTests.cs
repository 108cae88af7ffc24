/*
 * Checks the player's news feed: how friend news arrives from the backend, how it is written to
 * and read from the save, and how the menu page lists it. Pushes go through the test server and
 * take effect once an engine frame runs. Saved feeds are injected with Reload, which round-trips a
 * player table through JSON and raises the preference-overridden event. Saved entries are
 * hashtables keyed by Type, Timestamp, FriendId, DisplayName, FishId, IsRead and Scale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameServer;
using Xunit;

[Collection("Game")]
public class NewsTests
{
	[Fact]
	public void FriendNewsIsSavedAndLoadedWithTheStoredNameOnceTheFriendIsGone()
	{
		TestGame.Reset();
		// Logging in gives the player an id that the test server can push to.
		AutoSingleton<BackendManager>.Instance.Login("Player", () => { });
		string me = AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId();
		string bob = GameServerHost.CreateAccount("Bob", "en").Id;
		GameServerHost.AddFriends(me, bob);
		// A catch is pushed, then a score. After reload, the score is news[0], so the feed lists
		// the later item first.
		Push(me, BackendMessageType.friendCatch, new FriendCatchContextData { FishId = "fishCarp", ValnevexId = bob, FishRating = Rating.A }.ToJsonData());
		Push(me, BackendMessageType.friendScore, new FriendScoreContextData { LeaderboardType = "fishPerch", ValnevexId = bob }.ToJsonData());
		UnityEngine.EngineHost.Frame();
		// Keeps the timestamp of the first item to check that it survives the save unchanged.
		DateTime time = Player.Current.NewsFeed.GetNews()[0].GetTimestamp();

		Preference.TrySave(false);
		// Removing the friend before the reload means the displayed name can only come from the
		// saved DisplayName.
		GameServerHost.GetAccount(me).Friends.Remove(bob);
		Reload(Preference.GetHashtable("Player", null));

		List<INews> news = Player.Current.NewsFeed.GetNews();
		Assert.Equal(2, news.Count);
		Assert.IsType<FriendScoreNews>(news[0]);
		Assert.Equal("Record beaten!", news[0].GetTitle().ToString());
		Assert.Equal("Bob beat your record for Perch!", news[0].GetDescription().ToString());
		Assert.Equal(time, news[0].GetTimestamp());
		// The unread flag survives the round trip.
		Assert.False(news[0].IsRead());
		Assert.Equal("Bob caught a Carp <sprite name=\"ratingA\">!", news[1].GetDescription().ToString());
	}

	[Fact]
	public void LoadingSkipsUnknownTypesPrefersTheLiveNameAndKeepsTheReadFlag()
	{
		TestGame.Reset();
		AutoSingleton<BackendManager>.Instance.Login("Player", () => { });
		string dan = GameServerHost.CreateAccount("Dan", "en").Id;
		GameServerHost.AddFriends(AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(), dan);
		// Timestamps are stored as UTC file time. DateTime equality ignores Kind, so the
		// unspecified-kind value asserted below still matches.
		long time = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc).ToFileTimeUtc();
		// The first entry is a live friend saved under another name. The second is a friendBounty
		// with only a timestamp. The third uses an upper-case type, a friend id unknown to the
		// server, a Scale instead of a rating, and no IsRead key.
		ArrayList saved = new ArrayList
		{
			new Hashtable { { "Type", "friendScore" }, { "Timestamp", time }, { "FriendId", dan }, { "DisplayName", "Daniel" }, { "FishId", "fishPike" }, { "IsRead", false } },
			new Hashtable { { "Type", "friendBounty" }, { "Timestamp", time } },
			new Hashtable { { "Type", "FRIENDCATCH" }, { "Timestamp", time }, { "FriendId", "v99" }, { "DisplayName", "Ann" }, { "FishId", "fishCarp" }, { "Scale", 1.5 } }
		};
		Reload(new Hashtable { { "NewsFeed", new Hashtable { { "News", saved } } } });

		List<INews> news = Player.Current.NewsFeed.GetNews();
		// Only two of the three entries load: the friendBounty entry is dropped, while the
		// upper-case type is accepted.
		Assert.Equal(2, news.Count);
		// For a friend still on the server, the live account name is shown rather than the saved
		// DisplayName.
		Assert.Equal("Dan beat your record for Pike!", news[0].GetDescription().ToString());
		Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0), news[0].GetTimestamp());
		Assert.False(news[0].IsRead());
		// A Scale of 1.5 shows as rating B, and an entry with no IsRead key loads as read.
		Assert.Equal("Ann caught a Carp <sprite name=\"ratingB\">!", news[1].GetDescription().ToString());
		Assert.True(news[1].IsRead());

		// Marking an item read, then saving and reloading, keeps the flag.
		news[0].Read();
		Preference.TrySave(false);
		Reload(Preference.GetHashtable("Player", null));
		Assert.True(Player.Current.NewsFeed.GetNews()[0].IsRead());
	}

	[Fact]
	public void TheFeedPageListsFriendsNewsNewestFirstAndMarksItRead()
	{
		TestGame.Reset();
		// The score is one file-time tick newer than the catch, so it is listed first.
		long time = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc).ToFileTimeUtc();
		ArrayList saved = new ArrayList
		{
			new Hashtable { { "Type", "friendCatch" }, { "Timestamp", time }, { "DisplayName", "Ann" }, { "FishId", "fishCarp" }, { "IsRead", false } },
			new Hashtable { { "Type", "friendScore" }, { "Timestamp", time + 1 }, { "DisplayName", "Dan" }, { "FishId", "fishPike" }, { "IsRead", false } }
		};
		Reload(new Hashtable { { "NewsFeed", new Hashtable { { "News", saved } } } });
		TestGame.RegisterScenes();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
		UnityEngine.EngineHost.Frame();
		UnityEngine.EngineHost.Click(UnityEngine.GameObject.Find("News").GetComponent<UnityEngine.UI.Button>());

		MenuNewsFeed page = UnityEngine.Object.FindObjectOfType<MenuNewsFeed>();
		// Only labels named Title or Description are kept, in hierarchy order: the page title
		// first, then each item's title and description.
		TMPro.TextMeshProUGUI[] labels = Array.FindAll(page.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), (t) => t.name == "Title" || t.name == "Description");
		string[] texts = Array.ConvertAll(labels, (t) => t.text);
		// The catch saved with neither Scale nor rating shows as rating D.
		Assert.Equal(new[] { "News", "Record beaten!", "Dan beat your record for Pike!", "Friend catch!", "Ann caught a Carp <sprite name=\"ratingD\">!" }, texts);
		// Opening the page marks every item read.
		Assert.True(Player.Current.NewsFeed.GetNews().TrueForAll((INews n) => n.IsRead()));
	}

	private static void Push(string to, BackendMessageType type, Hashtable data)
	{
		// Pushes one backend message of the given type to an account, with two empty string
		// arguments and callbacks that do nothing.
		BackendNotificationsApiClient.Push(new PushNotificationQuery(type, to, "", "", data), () => { }, (string e) => { });
	}

	/// <summary>
	/// The player's save replaced by this one as written to and read from JSON, as a cloud profile
	/// overrides it.
	/// </summary>
	private static void Reload(Hashtable player)
	{
		Preference.SetHashtable("Player", player.toJson().hashtableFromJson());
		SystemEvents.OnPreferenceOverridden();
	}
}
