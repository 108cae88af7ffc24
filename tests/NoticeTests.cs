/*
 * Checks the pop-up notices raised for friend, tournament, aquarium and museum events, reading
 * what is on screen from the Message label of each WidgetGameNotification. Notices queue and show
 * one at a time, and they wait while a popup is open. Each notice stays up for a run of frames,
 * which the tests count with EngineHost.Frames. The GameNotificationManager singleton is accessed,
 * with ToString as a do-nothing call, before any event is raised.
 */
using System;
using System.Collections.Generic;
using GameServer;
using TMPro;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class NoticeTests
{
	[Fact]
	public void FriendNoticesFromTheServerShowOneAtATime()
	{
		TestGame.Reset();
		string friend = LogInWithFriend("Bob");
		// An open popup holds notices back: none show until it is popped.
		AutoSingleton<PopupManager>.Instance.Push(PopupCheatList.Create("Popup"), PopupPriority.normal);
		Push(friend, "fishPerch");
		Push(friend, "fishCarp");
		EngineHost.Frames(2);
		Assert.Empty(Shown());
		AutoSingleton<PopupManager>.Instance.Pop();
		EngineHost.Frame();

		// Only the first of the two queued notices is visible.
		Assert.Equal(new[] { "Bob beat your record for Perch!" }, Shown());
		// The first notice is still up after 140 frames and replaced by the second within 15 more.
		// Each notice therefore lasts between 140 and 155 frames, and 155 further frames clear the
		// second.
		EngineHost.Frames(140);
		Assert.Equal(new[] { "Bob beat your record for Perch!" }, Shown());
		EngineHost.Frames(15);
		Assert.Equal(new[] { "Bob beat your record for Carp!" }, Shown());
		EngineHost.Frames(155);
		Assert.Empty(Shown());
	}

	[Fact]
	public void StaleAndUnknownEventsAreDroppedRecentOnesShown()
	{
		TestGame.Reset();
		string friend = LogInWithFriend("Bob");
		string stranger = GameServerHost.CreateAccount("Eve", "en").Id;
		DateTime now = DateTime.UtcNow;
		// Touching the tournament manager and running a frame fills the player's current
		// tournaments.
		AutoSingleton<TournamentManager>.Instance.ToString();
		EngineHost.Frame();
		Tournament current = new List<Tournament>(Player.Current.Tournaments.GetCurrentTournaments().Values)[0];
		TournamentConfig config = current.Config;
		// Both copies of the current tournament have already ended. Only the one that ended ten
		// seconds ago is entered.
		Tournament endedLongAgo = new Tournament(config, current.Mode, new ScheduledEvent(now.AddDays(-1), now.AddSeconds(-10)));
		Tournament notEntered = new Tournament(config, current.Mode, new ScheduledEvent(now.AddDays(-1), now.AddSeconds(-1)));
		endedLongAgo.Enter();

		// Events dated 125 seconds ago are dropped, while a catch dated 110 seconds ago is shown,
		// so the age cutoff lies between the two.
		GameEvents.OnFriendsLeaderboardScoreBeaten(now.AddSeconds(-125), new FriendScoreContextData { LeaderboardType = "fishPerch", ValnevexId = friend });
		GameEvents.OnFriendsCatch(now.AddSeconds(-125), new FriendCatchContextData { FishId = "fishPerch", ValnevexId = friend, FishRating = Rating.B });
		// A score from an account that is not a friend is dropped, and so is a score on the
		// fishNone leaderboard.
		GameEvents.OnFriendsLeaderboardScoreBeaten(now, new FriendScoreContextData { LeaderboardType = "fishPerch", ValnevexId = stranger });
		GameEvents.OnFriendsLeaderboardScoreBeaten(now, new FriendScoreContextData { LeaderboardType = "fishNone", ValnevexId = friend });
		GameEvents.OnTournamentScoreBeaten(now.AddSeconds(-125), new TournamentScoreContextData { DisplayName = "Bob", LeaderboardId = current.GetRankedEntry().GetLeaderboardId(current) });
		// Neither expired tournament yields a notice within the frames checked below.
		GameEvents.OnTournamentsExpired(new List<Tournament> { endedLongAgo, notEntered });
		GameEvents.OnFriendsCatch(now.AddSeconds(-110), new FriendCatchContextData { FishId = "fishCarp", ValnevexId = friend, FishRating = Rating.B });
		GameEvents.OnTournamentScoreBeaten(now, new TournamentScoreContextData { DisplayName = "Ann", LeaderboardId = current.GetRankedEntry().GetLeaderboardId(current) });
		EngineHost.Frames(2);

		// Only the recent friend catch and the recent tournament score show, in the order they
		// were raised.
		Assert.Equal(new[] { "Bob caught a Carp <sprite name=\"ratingB\">!" }, Shown());
		EngineHost.Frames(155);
		Assert.Equal(new[] { "Ann beat your score in " + current.GetTitle() + "!" }, Shown());
		EngineHost.Frames(155);
		Assert.Empty(Shown());
	}

	[Fact]
	public void StackersPassOneNoticeAndMergeABurstAfterAQuietDelay()
	{
		TestGame.Reset();
		AutoSingleton<GameNotificationManager>.Instance.ToString();
		FishConfig perch = Databases.FishDB.GetFishConfig("fishPerch");
		// One growth event is not shown at frame 45 but is by frame 55, so a notice waits out a
		// quiet delay first.
		GameEvents.OnAquariumFishReachedMaxGrowth(new FishProfile(perch, 1f, 1f, null), new AquariumProfile("txt_aquarium"));
		EngineHost.Frames(45);
		Assert.Empty(Shown());
		EngineHost.Frames(10);
		Assert.Equal(new[] { "Perch is fully grown in your aquarium!" }, Shown());

		// Sends three museum-full events, 20 frames apart, two of them for the same world. They
		// merge into one notice counting three, so repeated worlds are counted separately.
		foreach (string world in new[] { "world1", "world2", "world1" })
		{
			GameEvents.OnMuseumFull(new MuseumProfile(world));
			EngineHost.Frames(20);
		}
		EngineHost.Frames(120);
		Assert.Equal(new[] { "3 museums are full!" }, Shown());
	}

	/// <summary>
	/// Logs in, creates a friend account on the test server, befriends it, and returns its id.
	/// </summary>
	private static string LogInWithFriend(string name)
	{
		AutoSingleton<BackendManager>.Instance.Login("Player", () => { });
		AutoSingleton<GameNotificationManager>.Instance.ToString();
		string friend = GameServerHost.CreateAccount(name, "en").Id;
		GameServerHost.AddFriends(AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(), friend);
		return friend;
	}

	private static void Push(string from, string fishId)
	{
		// The push goes to the logged-in player and names the friend as having beaten that fish's
		// leaderboard score.
		FriendScoreContextData data = new FriendScoreContextData { LeaderboardType = fishId, ValnevexId = from };
		PushNotificationQuery query = new PushNotificationQuery(BackendMessageType.friendScore,
			AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(), "", "", data.ToJsonData());
		BackendNotificationsApiClient.Push(query, () => { }, (string e) => { });
	}

	private static string[] Shown()
	{
		// Returns the Message text of every notice widget in the scene. An empty array means none
		// is showing.
		return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<WidgetGameNotification>(),
			(WidgetGameNotification w) => w.transform.Find("Message").GetComponent<TextMeshProUGUI>().text);
	}
}
