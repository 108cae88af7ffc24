/*
 * Runs the tournament flow against an in-process game server host. Each test resets the game,
 * optionally logs in and seeds saved tournaments or server scores, and builds the
 * TournamentManager with one engine frame. It then drives entry, scoring, claiming, notifications
 * or the menu, and asserts on player state, loot and server or cached leaderboards. All state is
 * shared through Player.Current, the AutoSingleton instances and GameServerHost, so every test
 * begins with TestGame.Reset and removes its GameEvents handlers in finally blocks. The "Game"
 * collection, which UiTests also uses, keeps xUnit from running these tests in parallel.
 */
using Frankfurt;
using GameServer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class TournamentTests
{
	/// <summary>
	/// Logs in as "Player" and returns the id from the credentials, which tests use as the owner of
	/// posted server scores and compare with leaderboard and medal entries.
	/// </summary>
	private static string Login()
	{
		AutoSingleton<BackendManager>.Instance.Login("Player", () => { });
		return AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId();
	}

	private static TournamentManager Manager()
	{
		TournamentManager manager = AutoSingleton<TournamentManager>.Instance;
		// One frame lets the manager do its start-up work, and tests expect the current
		// tournaments to be in place afterwards.
		EngineHost.Frame();
		return manager;
	}

	private static Tournament Current(string id)
	{
		// The lookup is by config id, so once a tournament is retired the same id gives its
		// replacement instance.
		return Player.Current.Tournaments.GetCurrentTournaments()[id];
	}

	/// <summary>
	/// A tournament of the player's saved profile, entered with that crew and score, ending that
	/// many seconds from now.
	/// </summary>
	private static Tournament Saved(string id, string crew, int score, double endsIn)
	{
		Tournament t = TournamentFactory.Create(Databases.TournamentDB.GetTournamentConfig(id));
		t.EnterWithCrew(crew);
		t.Mode.OverwriteScore(score);
		// The dates are changed on the serialized form and the tournament is rebuilt from it,
		// keeping the crew and score set above.
		Hashtable data = t.ToJsonData();
		// Both dates move by the same tick offset, so the schedule keeps its length while its end
		// lands endsIn seconds from now: -60 gives one that ended a minute ago, 1 gives one that
		// ends during the 1.1 s sleep in the first test.
		long shift = DateTime.UtcNow.AddSeconds(endsIn).Ticks - t.ScheduledEvent.EndDate.Ticks;
		data["StartDate"] = t.ScheduledEvent.StartDate.Ticks + shift;
		data["EndDate"] = t.ScheduledEvent.EndDate.Ticks + shift;
		t = TournamentFactory.Create(data);
		Player.Current.Tournaments.AddCurrentTournament(t);
		return t;
	}

	private static string Board(Tournament t)
	{
		// For crew tournaments the tests expect this to be the crew leaderboard id plus "_" and
		// the crew name.
		return t.GetRankedEntry().GetLeaderboardId(t);
	}

	private static LeaderboardRanked Kept(string id)
	{
		// Gives the leaderboard as cached locally by SocialManager, unlike
		// GameServerHost.GetRankedScores, which reads the server's copy.
		return AutoSingleton<SocialManager>.Instance.Leaderboards.GetRankedLeaderboard(id);
	}

	private static int Loot(string id)
	{
		return Player.Current.Loot.GetLootAmount(id);
	}

	[Fact]
	public void ActiveTournamentsArePromotedAndEndedOnesRetired()
	{
		TestGame.Reset();
		Login();
		// Ends one second from now, so it is still current after the first frame and ended after
		// the sleep.
		Tournament ending = Saved("tournamentDaily", "", 0, 1);
		List<Tournament> expired = null;
		List<Tournament> available = null;
		// The handlers are kept in locals so that the same delegate instances can be removed in
		// finally.
		Action<List<Tournament>> onExpired = (l) => expired = l;
		Action<List<Tournament>> onAvailable = (l) => available = l;
		GameEvents.TournamentsExpiredEvent += onExpired;
		GameEvents.TournamentsAvailableEvent += onAvailable;
		try
		{
			TournamentManager manager = Manager();
			Assert.Same(ending, Current("tournamentDaily"));
			Assert.True(Current("tournamentCrewDaily").ScheduledEvent.IsActive());
			Assert.Null(expired);

			Thread.Sleep(1100);
			EngineHost.Frame();
			// After the end, one frame must raise the expired event with the old instance and the
			// available event with its fresh replacement, and must move the old one to the past
			// list.
			Assert.Equal(new[] { ending }, expired);
			Assert.Equal(new[] { Current("tournamentDaily") }, available);
			Assert.True(Current("tournamentDaily").ScheduledEvent.IsActive());
			Assert.Equal(new[] { ending }, manager.GetPastTournaments());
		}
		finally
		{
			GameEvents.TournamentsExpiredEvent -= onExpired;
			GameEvents.TournamentsAvailableEvent -= onAvailable;
		}
	}

	/// <summary>
	/// No login and no coins, so both first entries fail; the crew one must also prompt once for a
	/// crew name.
	/// </summary>
	[Fact]
	public void EntryCostsTheFeeAndCrewsNeedACrewName()
	{
		TestGame.Reset();
		TournamentManager manager = Manager();
		int failures = 0;
		int crewPrompts = 0;
		Action onFailure = () => failures++;
		Action onCrewRequired = () => crewPrompts++;
		GameEvents.FishingCrewRequiredEvent += onCrewRequired;
		try
		{
			manager.EnterRankedTournament(Current("tournamentDaily"), null, onFailure);
			manager.EnterRankedTournament(Current("tournamentCrewDaily"), null, onFailure);
			Assert.Equal(2, failures);
			Assert.Equal(1, crewPrompts);
			Assert.Empty(manager.GetCurrentTournaments().FindAll((t) => t.IsEntered));

			// Writes a profile with 160 coins and the crew name "Sharks", then applies it the way
			// an override followed by a cloud load would.
			Preference.SetHashtable("Player", new Hashtable { { "Loot", new Hashtable { { "lootCoin", 160 } } }, { "Tournaments", new Hashtable { { "FishingCrewName", "Sharks" } } } });
			SystemEvents.OnPreferenceOverridden();
			BackendEvents.OnCloudProfileLoaded(false);
			manager.EnterRankedTournament(Current("tournamentDaily"), null, onFailure);
			manager.EnterRankedTournament(Current("tournamentCrewDaily"), null, onFailure);
			// 160 coins drop to 10, so the two entry fees together cost 150.
			Assert.Equal(10, Loot("lootCoin"));
			Assert.Equal(2, failures);

			// Saves and reloads the profile through JSON to check that both entries and the crew
			// board id survive the round trip.
			Preference.TrySave(false);
			Preference.SetHashtable("Player", (Hashtable)Preference.Data().toJson().hashtableFromJson()["Player"]);
			SystemEvents.OnPreferenceOverridden();
			Tournament crew = Current("tournamentCrewDaily");
			Assert.True(crew.IsEntered);
			Assert.Equal(crew.GetRankedEntry().GetCrewLeaderboardId(crew) + "_Sharks", Board(crew));
			Assert.Equal(2, manager.GetCurrentTournaments().FindAll((t) => t.IsEntered).Count);
		}
		finally
		{
			GameEvents.FishingCrewRequiredEvent -= onCrewRequired;
		}
	}

	[Fact]
	public void ClaimAfterTheEndPaysTheRankOnceAndPostsMedals()
	{
		TestGame.Reset();
		string player = Login();
		// Ended a minute ago with 40 points. With Bob at 30 and Carl at 20, the player ranks first
		// of three on its board.
		Tournament past = Saved("tournamentDaily", "", 40, -60);
		GameServerHost.PostScore(Board(past), player, 40, true);
		GameServerHost.PostScore(Board(past), GameServerHost.CreateAccount("Bob", "en").Id, 30, true);
		GameServerHost.PostScore(Board(past), GameServerHost.CreateAccount("Carl", "en").Id, 20, true);
		TestGame.RegisterScenes();
		// Booting the real scene for three frames sets up the managers that claiming and posting
		// medals use.
		SceneManager.LoadScene("Boot");
		EngineHost.Frames(3);
		TournamentManager manager = AutoSingleton<TournamentManager>.Instance;
		Tournament today = Current("tournamentDaily");
		today.Enter();
		today.Mode.OverwriteScore(50);
		today.PostScore();
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(today), "", true);

		// Today's tournament has not ended, so its claim must do nothing. The second claim of past
		// must not pay again, which leaves exactly 50 lootCash.
		manager.ClaimTournamentReward(today);
		manager.ClaimTournamentReward(past);
		manager.ClaimTournamentReward(past);

		Assert.False(today.IsClaimed);
		Assert.True(past.IsClaimed);
		Assert.Equal(50, Loot("lootCash"));
		// Medals are counted and posted per tournament start date, and the player's single medal
		// appears on that date's medals board with score 1.
		Assert.Equal(1, Player.Current.Tournaments.GetMedalCount(past.ScheduledEvent.StartDate));
		ServerRankedScore medals = GameServerHost.GetRankedScores(LeaderboardsManager.GetMedalsLeaderboardId(past.ScheduledEvent.StartDate), true)[0];
		Assert.Equal(player, medals.Id);
		Assert.Equal(1, medals.Score);
	}

	[Fact]
	public void CrewTournamentFetchesItsCrewsBoardAtStartAndPaysTheCrewRank()
	{
		TestGame.Reset();
		string player = Login();
		// The current crew tournament is removed so that a second saved one of the same id can be
		// added, ended a day and a minute ago.
		Tournament past = Saved("tournamentCrewDaily", "Sharks", 5, -60);
		Player.Current.Tournaments.RemoveCurrentTournament("tournamentCrewDaily");
		Tournament tooFew = Saved("tournamentCrewDaily", "Sharks", 2, -86460);
		string crews = past.GetRankedEntry().GetCrewLeaderboardId(past);
		GameServerHost.PostScore(crews + "_Sharks", player, 5, true);
		GameServerHost.PostScore(crews + "_Sharks", GameServerHost.CreateAccount("Bob", "en").Id, 3, true);
		GameServerHost.PostScore(crews + "_Eels", GameServerHost.CreateAccount("Carl", "en").Id, 6, true);
		GameServerHost.PostScore(Board(tooFew), player, 2, true);
		TournamentManager manager = Manager();

		// The crew board ranks crews by name. Sharks, with 5 and 3, must come before Eels with 6,
		// so crews are not ranked by their best single score.
		Assert.Equal(new[] { "Sharks", "Eels" }, Kept(crews).Entries.ConvertAll((e) => e.ValnevexId));
		manager.ClaimTournamentReward(past);
		// tooFew has the player as the only entry on its board. It must be marked claimed, while
		// both claims together still give only 50 lootCash.
		manager.ClaimTournamentReward(tooFew);
		Assert.True(tooFew.IsClaimed);
		Assert.Equal(50, Loot("lootCash"));
	}

	[Fact]
	public void BoardAndLocalScoreKeepTheBetterOneOnceEntered()
	{
		TestGame.Reset();
		string player = Login();
		Manager();
		Tournament t = Current("tournamentDaily");
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(t), "", true);
		// Before entering, a refresh must post nothing to the server.
		Assert.Empty(GameServerHost.GetRankedScores(Board(t), true));
		t.Enter();
		t.Mode.OverwriteScore(50);
		GameServerHost.PostScore(Board(t), player, 70, true);
		// Once entered, a refresh takes the server's 70 over the local 50.
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(t), "", true);
		Assert.Equal(70, t.Mode.GetScore());

		t.Mode.OverwriteScore(90);
		// A higher local 90 is pushed to the server by the next refresh.
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(t), "", true);
		Assert.Equal(90, GameServerHost.GetRankedScores(Board(t), true)[0].Score);
	}

	[Fact]
	public void SessionCatchesScoreEnteredTournamentsPostedOnLeaving()
	{
		TestGame.Reset();
		string player = Login();
		Manager();
		Tournament t = Current("tournamentDaily");
		t.Enter();
		// A catch during a session and quitting it must post one score, equal to the fish's length
		// rounded to an int, only to the entered tournament.
		GameManager game = TestGame.StartSession(TestGame.Params());
		FishEntity fish = FishFactory.CreateFish(Databases.FishDB.GetFishConfig("fishPike"), Rating.C);
		Message.Send(new MessageCatchedEntity(null, fish));
		game.Quit();

		ServerRankedScore score = Assert.Single(GameServerHost.GetRankedScores(Board(t), true));
		Assert.Equal(player, score.Id);
		Assert.Equal(Mathf.RoundToInt(fish.Profile.GetLength()), score.Score);
		Assert.False(Current("tournamentCrewDaily").HasScore());
	}

	[Fact]
	public void TakingTheLeadTellsTheSecondPlaceOnceInTheirLanguage()
	{
		TestGame.Reset();
		string player = Login();
		Manager();
		Tournament t = Current("tournamentDaily");
		Hashtable data = t.ToJsonData();
		((Hashtable)data["Mode"])["Score"] = 50;
		((Hashtable)data["Mode"])["PreviousScore"] = 20;
		t = TournamentFactory.Create(data);
		t.Enter();
		Player.Current.Tournaments.AddCurrentTournament(t);
		ServerAccount bob = GameServerHost.CreateAccount("Bob", "fr");
		ServerAccount carl = GameServerHost.CreateAccount("Carl", "en");
		GameServerHost.PostScore(Board(t), bob.Id, 30, true);
		GameServerHost.PostScore(Board(t), carl.Id, 10, true);

		t.PostScore();
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(t), "", true);
		// Refreshing twice must still send Bob only one message, written in his "fr" language.
		AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(Board(t), "", true);

		ServerMessage push = Assert.Single(bob.Inbox);
		Assert.Equal("Tournoi du jour : score battu !", push.Title);
		Assert.Equal("Player a battu votre score dans Tournoi du jour !", push.Message);
		Assert.Empty(carl.Inbox);

		GameServerHost.PostScore(Board(t), bob.Id, 60, true);
		// The push data sent back to the player, after Bob retakes the lead with 60, must bring
		// his score into the cached board within a frame.
		GameServerHost.PostMessage(player, "tournamentScore", "", "", push.Data);
		EngineHost.Frame();
		Assert.Equal(bob.Id, Kept(Board(t)).Entries[0].ValnevexId);
	}

	[Fact]
	public void EndNoticesGroupTournamentsEndingInTheSameMinute()
	{
		TestGame.Reset();
		string table = Resources.Load<TextAsset>("Tournament").text;
		// Adds two extra tournament rows to the config table for this test. The finally block
		// restores the original table so that other tests see only the stock tournaments.
		Databases.TournamentDB.ParseConfig(table + "\ntournamentDailyTest\tTRUE\tmodeBiggestFishWorld1_1\t\tFALSE\t2024-01-01 00:00:00\t\t86400\t86400\tlootCoin\t0\n"
			+ "tournamentLong\tTRUE\tmodeBiggestFishWorld1_1\t\tFALSE\t2024-01-01 00:00:00\t2099-01-01 00:00:00\t0\t0\tlootCoin\t0\n");
		try
		{
			Manager();
			foreach (Tournament t in Player.Current.Tournaments.GetCurrentTournaments().Values)
			{
				// Every current tournament is entered, crew ones as "Sharks", and scored 1.
				// tournamentLong is scored 0.
				t.EnterWithCrew(t.Config.IsFishingCrewRequired ? "Sharks" : "");
				t.Mode.OverwriteScore(t.Config.Id == "tournamentLong" ? 0 : 1);
			}
			SystemEvents.OnScheduleNotifications();

			List<GameNotification> notices = AutoSingleton<NotificationManager>.Instance.GetScheduledNotifications();
			// Exactly two notices are expected. The personal ones are grouped under one title with
			// no board id, and the crew tournament gets its own notice carrying its board id.
			Assert.Equal(2, notices.Count);
			GameNotification personal = notices.Find((n) => n.Target == LocationNotificationTarget.tournamentEnded);
			Assert.Equal("Tournaments ended", personal.Title.ToString());
			Assert.False(personal.Data.ContainsKey("LeaderboardId"));
			GameNotification crew = notices.Find((n) => n.Target == LocationNotificationTarget.fishingCrewTournamentEnded);
			Assert.Equal("Daily Crew Tournament has ended", crew.Title.ToString());
			Assert.Equal(Board(Current("tournamentCrewDaily")), crew.Data["LeaderboardId"]);
		}
		finally
		{
			Databases.TournamentDB.ParseConfig(table);
		}
	}

	[Fact]
	public void ListsFilterCrewAndPersonalTournaments()
	{
		TestGame.Reset();
		TournamentManager manager = Manager();
		// Both saved tournaments ended a minute ago, so after the cloud load they count as past.
		// Only the fresh daily is then entered.
		Saved("tournamentDaily", "", 1, -60);
		Saved("tournamentCrewDaily", "Sharks", 1, -60);
		BackendEvents.OnCloudProfileLoaded(false);
		Current("tournamentDaily").Enter();

		Assert.Equal(new[] { "tournamentCrewDaily" }, manager.GetCurrentTournaments(TournamentFilter.FishingCrew).ConvertAll((t) => t.Config.Id));
		Assert.Equal(new[] { "tournamentDaily" }, manager.GetEnteredTournaments(TournamentFilter.Personal).ConvertAll((t) => t.Config.Id));
		Assert.Empty(manager.GetEnteredTournaments(TournamentFilter.FishingCrew));
		Assert.Equal(new[] { "tournamentCrewDaily" }, manager.GetPastTournaments(TournamentFilter.FishingCrew).ConvertAll((t) => t.Config.Id));
		// The past daily, never claimed, is the one unclaimed personal tournament.
		Assert.Equal(1, manager.GetUnclaimedTournamentCount(TournamentFilter.Personal));
	}

	[Fact]
	public void EveryRankHasTheTierWhosePositionsItFallsIn()
	{
		TestGame.Reset();
		TournamentConfig config = Databases.TournamentDB.GetTournamentConfig("tournamentDaily");
		// Covers every board size from 1 to 40 and every position in it. Each position must map to
		// a valid tier whose min and max positions include it.
		for (int players = 1; players <= 40; players++)
		{
			for (int position = 1; position <= players; position++)
			{
				TournamentTier tier = config.GetTier(players, position);
				Assert.True(tier.IsValid(), position + " of " + players);
				Assert.InRange(position, config.GetTierMinPosition(players, tier), config.GetTierMaxPosition(players, tier));
			}
		}
	}

	/// <summary>
	/// From the main menu's crew page: the crew tournament's line asks for a crew name first, then
	/// enters it; "Back" brings the main menu back.
	/// </summary>
	[Fact]
	public void EnteringACrewTournamentFromItsPageAsksForACrewNameFirstAndBackReturnsToTheMenu()
	{
		TestGame.Reset();
		Manager();
		// Gives exactly the crew tournament's fee, so entering must leave 0 coins.
		Player.Current.Loot.AddLoot("lootCoin", 100, new EventContextIncome(EventContextAction.redeem));
		TestGame.RegisterScenes();
		SceneManager.LoadScene("Menu");
		EngineHost.Frame();
		TestGame.Click("FishingCrew");
		TestGame.Click("tournamentCrewDaily");
		PopupFishingCrew popup = UnityEngine.Object.FindObjectOfType<PopupFishingCrew>();
		UnityEngine.UI.Button[] buttons = popup.GetComponentsInChildren<UnityEngine.UI.Button>();
		// The first button yields an offered crew name, and the second one accepts it.
		EngineHost.Click(buttons[0]);
		string offered = Array.Find(popup.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), (t) => t.name == "CrewName").text;
		EngineHost.Click(buttons[1]);

		// Unity's overloaded == reports a destroyed object as null, so this checks that the popup
		// was closed.
		Assert.True(popup == null);
		Assert.Contains(offered, Resources.Load<TextAsset>("FishingCrewNames").text);
		Assert.Equal(offered, Player.Current.Tournaments.GetFishingCrewName());
		// Choosing a name must cost nothing, and the fee is only taken on entry.
		Assert.Equal(100, Loot("lootCoin"));
		TestGame.Click("tournamentCrewDaily");
		Assert.True(Current("tournamentCrewDaily").IsEntered);
		Assert.Equal(0, Loot("lootCoin"));
		TestGame.Click("Back");
		Assert.Null(UnityEngine.Object.FindObjectOfType<MenuFishingCrew>());
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MenuMain>());
	}
}
