/*
 * Keeps the player's current tournaments in step with the configured schedules: on start, on cloud
 * profile load and whenever a tournament timer fires, it drops expired tournaments and adds newly
 * active ones. It owns one timer per tournament, registers tournament modes only while a gameplay
 * location is loaded, reconciles local and leaderboard scores when ranked leaderboards update, and
 * schedules end-of-tournament local notifications. Entry, claiming and the filtered lists used by
 * menus go through its public methods; apart from the timer list, all state lives in
 * Player.Current.Tournaments.
 */
using Frankfurt;
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TournamentManager : AutoSingleton<TournamentManager>
{
	/// <summary>
	/// Timers this manager registered with TimerManager, kept so they can be unregistered later; a
	/// fired timer is removed in OnTournamentExpiration.
	/// </summary>
	private List<Timer> _timers;

	protected override void OnStart()
	{
		// Survives scene loads so the event subscriptions and timers stay alive while moving
		// between menus and gameplay.
		DontDestroyOnLoad(gameObject);
		_timers = new List<Timer>();

		// Timers for tournaments already in the profile are registered first, because
		// RefreshTournaments registers timers only for the tournaments it adds; passing false
		// raises no expiry or availability events at startup.
		RegisterTimers();
		RefreshTournaments(false);

		List<Tournament> pastTournaments = Player.Current.Tournaments.GetPastTournaments();

		foreach (Tournament t in pastTournaments)
		{
			// Requests ranked scores for finished, unclaimed tournaments the player scored in, so
			// their results are ready to claim; crew tournaments also pass the entry's CrewId.
			if (t.IsClaimed == false && t.HasScore())
			{
				foreach (TournamentEntry entry in t.Entries)
				{
					string leaderboardId = entry.GetLeaderboardId(t);

					if (t.Config.IsFishingCrewRequired)
					{
						AutoSingleton<SocialManager>.Instance.Leaderboards.RetrieveRankedScores(leaderboardId, entry.CrewId, t.Mode.BiggerIsBetter);
					}
					else
					{
						AutoSingleton<SocialManager>.Instance.Leaderboards.RetrieveRankedScores(leaderboardId, t.Mode.BiggerIsBetter);
					}
				}
			}
		}
	}
	
	protected override void OnDestroy()
	{
		UnregisterTimers();
		UnregisterModes();
	}

	/// <summary>
	/// Each subscription here has a matching removal in OnDisable; adding one without the other
	/// would leave duplicate or dangling handlers.
	/// </summary>
	private void OnEnable()
	{
		GameEvents.TournamentScoreBeatenEvent += OnScoreBeaten;
		GameEvents.GameplayLocationLoadedEvent += OnLocationLoaded;
		GameEvents.GameplayLocationLeftEvent += OnLocationLeft;
		GameEvents.TournamentRedeemedEvent += OnTournamentRedeemed;
		GameEvents.FishingCrewRequiredEvent += OnFishingCrewRequired;
		// special tournament popup when coming back to main menu
		GameEvents.MainMenuShownEvent += OnMainMenuShown;

		SystemEvents.LeaderboardRankedUpdatedEvent += OnLeaderboardUpdated;

		SystemEvents.ScheduleNotificationsEvent += OnScheduleNotifications;

		BackendEvents.CloudProfileLoadedEvent += OnGameLoaded;
	}

	private void OnDisable()
	{
		GameEvents.TournamentScoreBeatenEvent -= OnScoreBeaten;
		GameEvents.GameplayLocationLoadedEvent -= OnLocationLoaded;
		GameEvents.GameplayLocationLeftEvent -= OnLocationLeft;
		GameEvents.TournamentRedeemedEvent -= OnTournamentRedeemed;
		GameEvents.FishingCrewRequiredEvent -= OnFishingCrewRequired;
		GameEvents.MainMenuShownEvent -= OnMainMenuShown;
		SystemEvents.LeaderboardRankedUpdatedEvent -= OnLeaderboardUpdated;
		SystemEvents.ScheduleNotificationsEvent -= OnScheduleNotifications;
		BackendEvents.CloudProfileLoadedEvent -= OnGameLoaded;
	}

	private void OnMainMenuShown()
	{
		// look if player has pending popups
		List<Tournament> currentTournaments = GetCurrentTournaments();
		PlayerTournamentsProfile tournamentsProfile = Player.Current.Tournaments;
		
		foreach (Tournament tournament in currentTournaments)
		{
			string tournamentIdOnly = tournament.Config.Id;
			// An Id ending in Test loses its last four characters, so a test variant shares the
			// popup text and the viewed flag of its base Id.
			if (tournamentIdOnly.EndsWith("Test"))
			{
				tournamentIdOnly = tournamentIdOnly.Remove(tournamentIdOnly.Length - 4 );
				Debug.Log(tournamentIdOnly);
			}
			
			if (tournament.Config.HasPopup &&
				!tournament.IsEntered &&
				!tournamentsProfile.HasViewedPopup(tournamentIdOnly))
			{	
				// it's a special popup tournament that has not been viewed yet, prompt
				System.Action onCheckIn = () =>
				{
					// Check-in opens the crew screen for crew tournaments and the tournament list
					// otherwise.
					if (tournament.Config.IsFishingCrewRequired)
					{
						AutoSingleton<MenuContainer>.Instance.ShowFishingCrew();
					}
					else
					{
						AutoSingleton<MenuContainer>.Instance.ShowCurrentTournaments();
					}
				};
				
				Popup popup = PopupSpecialEventTournament.Create(tournamentIdOnly,onCheckIn);
				AutoSingleton<PopupManager>.Instance.Push(popup, PopupPriority.normal);
				
				// Marked viewed as soon as the popup is queued, so it appears once even if the
				// player dismisses it without checking in.
				Player.Current.Tournaments.AddViewedPopup(tournamentIdOnly);
			}
		}
	}

	/// <summary>
	/// A crew tournament was entered with no crew: the player is asked for a crew name at once.
	/// </summary>
	private void OnFishingCrewRequired()
	{
		AutoSingleton<PopupManager>.Instance.Push(PopupFishingCrew.Create(), PopupPriority.immediate);
	}

	private void OnLocationLoaded(GameplayLocation location)
	{
		RegisterModes();
	}
	

	private void OnLocationLeft(GameplayLocation location)
	{
		UnregisterModes();
	}	
		
	private void OnLeaderboardUpdated(LeaderboardRanked leaderboard)
	{
		// Both current and past tournaments are checked, so a late leaderboard result still syncs
		// a finished tournament.
		CheckLeaderboards(Player.Current.Tournaments.GetCurrentTournaments().Values, leaderboard);
		CheckLeaderboards(Player.Current.Tournaments.GetPastTournaments(), leaderboard);
	}
	

	private void CheckLeaderboards(IEnumerable<Tournament> tournaments, LeaderboardRanked leaderboard)
	{
		// Player current and past tournaments
		foreach (Tournament t in tournaments)
		{
			TournamentEntry e = t.GetRankedEntry();
			// Only the personal leaderboard id of the ranked entry is matched here, unlike
			// GetTournament, which also accepts the crew id.
			if (e.GetLeaderboardId(t) == leaderboard.LeaderboardId)
			{
				SyncLocalScore(t, leaderboard);
				CheckForNotifications(t, leaderboard);
			}
		}
	}

	/// <summary>
	/// Compares the local player's leaderboard row with the mode score: a missing row or a lower
	/// leaderboard score re-posts the local score, a higher one overwrites the local score, and
	/// equal scores change nothing. Example: a leaderboard score of 120 against a local 100 sets
	/// the mode score to 120.
	/// </summary>
	private void SyncLocalScore(Tournament t, LeaderboardRanked leaderboard)
	{
		LeaderboardRankedEntry localPlayerEntry = leaderboard.Entries.Find((e) => {
			return e.ValnevexId == AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(); });

		// if the leaderboard entry doesn't exist, resend the player's score to the backend
		// also, if the mode's score is out of sync with the local score, re-post the mode's score to the leaderboard
		if(localPlayerEntry == null || (localPlayerEntry != null && localPlayerEntry.Score < t.Mode.GetScore()))
		{
			t.PostScore();
		}
		else if(localPlayerEntry != null && localPlayerEntry.Score > t.Mode.GetScore())
		{
			// if the mode's score is out of sync with the local score, re-post the mode's score to the leaderboard
			t.Mode.OverwriteScore(localPlayerEntry.Score);
		}
	}

	/// <summary>
	/// For each medal loot reward, adds the medals to the count kept for the tournament's start
	/// date and posts the new total to that date's medals leaderboard; other rewards are ignored
	/// here.
	/// </summary>
	private void OnTournamentRedeemed(Tournament tournament, List<IReward> rewards)
	{
		foreach (IReward reward in rewards)
		{
			LootReward lootReward = reward as LootReward;
			if (lootReward != null)
			{
				Inventory inventory = lootReward.Inventory;
				if (inventory != null && inventory.LootId == LootDatabase.LOOT_TOURNAMENT_MEDAL_ID)
				{
					DateTime startTime = tournament.ScheduledEvent.StartDate;
					Player.Current.Tournaments.AddMedals(startTime, inventory.Amount);

					int medalsCount = Player.Current.Tournaments.GetMedalCount(startTime);
					AutoSingleton<LeaderboardsManager>.Instance.PostScore(LeaderboardsManager.GetMedalsLeaderboardId(startTime), medalsCount, true);
				}
			}
		}
	}

	/// <summary>
	/// Pushes a notice to the player now in second place when the local player has just taken first
	/// place, that is, when second place's score is above the local player's previous score. Runs
	/// only for active, non-crew tournaments whose entry has HasNewScore set.
	/// </summary>
	private void CheckForNotifications(Tournament t, LeaderboardRanked leaderboard)
	{
		if(t.ScheduledEvent.IsActive())
		{
			if (t.Config.IsFishingCrewRequired == false)
			{
				// only push notifications for regular tournaments when we've previously broadcasted the HasNewScore
				// this is to prevent spamming players with notifications who started/improved their pb in the past
				// and don't want to be interrupted, the trade-off being is they might miss notifications
				// just because we synced new scores from the backend or offline play
				TournamentEntry entry = t.GetRankedEntry();

				if(entry.HasNewScore)
				{
					// only applies to regular tournaments
					if(leaderboard.Entries.Count > 1)
					{
						LeaderboardRankedEntry localPlayerEntry = leaderboard.Entries.Find((e) => {
							return e.ValnevexId == AutoSingleton<BackendManager>.Instance.Credentials.GetValnevexId(); });
						// The entry at index 1 is taken as second place; the count check above
						// keeps this index in range.
						LeaderboardRankedEntry secondPlace = leaderboard.Entries[1];

						if(localPlayerEntry != null && localPlayerEntry.RealPosition == 1 &&
							secondPlace.Score > t.Mode.GetPreviousScore())
						{
							TournamentScoreContextData contextData;
							contextData.ValnevexId = secondPlace.ValnevexId;
							contextData.DisplayName = AutoSingleton<BackendManager>.Instance.Credentials.GetUsername();
							contextData.LeaderboardId = t.GetRankedEntry().GetLeaderboardId(t);

							// Texts are localized in the second-place player's language because
							// that player receives the push.
							string title = LocalizationManager.GetString("txt_tournamentScoreBeatenTitle", secondPlace.Language);
							string message = LocalizationManager.GetString("txt_tournamentScoreBeatenPushDescr", secondPlace.Language);
							string tournamentTitle = t.GetTitle().ToString(secondPlace.Language);

							PushNotificationQuery query = new PushNotificationQuery(
								BackendMessageType.tournamentScore,
								secondPlace.ValnevexId,
								string.Format(title, tournamentTitle),
								string.Format(message, AutoSingleton<BackendManager>.Instance.Credentials.GetUsername(), tournamentTitle),
								contextData.ToJsonData());

							// The success and error callbacks are empty, so a failed push is
							// neither retried nor logged.
							BackendNotificationsApiClient.Push(query,
							                                   () => {
							},
							                                   (string error) => {
							});
						}
					}

					// forget about it :)
					entry.HasNewScore = false;
				}
			}
		}
	}

	private void RegisterModes()
	{
		foreach (Tournament tournament in Player.Current.Tournaments.GetCurrentTournaments().Values)
		{
			if (tournament.IsEntered)
			{
				// Register tournament modes to the ModeManager only after
				// we are entering the actual game scene. This
				// is to prevent the Players active scores to be taken into consideration
				// if other modes are also running at the same time.
				tournament.RegisterMode();
			}
		}
	}
	
	private void UnregisterModes()
	{
		foreach (Tournament tournament in Player.Current.Tournaments.GetCurrentTournaments().Values)
		{
			if (tournament.IsEntered)
			{
				tournament.UnregisterMode();
			}
		}
	}
	
	private void RegisterTimers()
	{
		foreach (Tournament tournament in Player.Current.Tournaments.GetCurrentTournaments().Values)
		{
			RegisterTournamentTimer(tournament);
		}
	}
	
	private void RegisterTournamentTimer(Tournament t)
	{
		// A null timer registers nothing, so no expiration callback fires for that tournament.
		Timer timer = t.ScheduledEvent.GetTimer();
		if (timer != null)
		{
			// The callback captures t so that expiration can refresh that tournament's
			// leaderboards.
			AutoSingleton<TimerManager>.Instance.RegisterTimer(timer, (expiredTimer) => {
				OnTournamentExpiration(t, expiredTimer);
			});
			_timers.Add(timer);
		}
	}
	
	private void UnregisterTimers()
	{
		// Skips the TimerManager calls when it isn't created, but still clears the list.
		if (AutoSingleton<TimerManager>.IsCreated())
		{
			foreach (Timer timer in _timers)
			{
				AutoSingleton<TimerManager>.Instance.UnregisterTimer(timer);
			}
		}
		_timers.Clear();
	}
	
	private void OnGameLoaded(bool isNew)
	{
		// A loaded cloud profile can hold a different set of current tournaments, so all timers
		// are rebuilt before the refresh; no events are raised here.
		UnregisterTimers();
		RegisterTimers();
		RefreshTournaments(false);
	}
	
	private void OnScoreBeaten(System.DateTime time, TournamentScoreContextData context)
	{
		Tournament t = Player.Current.Tournaments.GetTournamentFromLeaderboardId(context.LeaderboardId);
		if (t != null)
		{
			RefreshLeaderboards(t);
		}
	}
	
	/// <summary>
	/// Runs in two phases. Expired current tournaments are collected first and removed afterwards,
	/// since removing from the dictionary while enumerating it would throw; then every configured
	/// tournament whose schedule is active and whose Id isn't current yet is created, added and
	/// given a timer. notifyChanges controls whether expiry and availability events fire.
	/// </summary>
	private void RefreshTournaments(bool notifyChanges)
	{
		// Remove all expired tournaments
		IDictionary<string, Tournament> currentTournaments = Player.Current.Tournaments.GetCurrentTournaments();

		List<Tournament> expiredTournaments = new List<Tournament>();

		foreach (Tournament tournament in currentTournaments.Values)
		{
			// Tournaments without a scheduled event are never treated as expired here.
			if (tournament.ScheduledEvent != null)
			{
				if (tournament.ScheduledEvent.IsExpired())
				{
					expiredTournaments.Add(tournament);
				}
				else if (!tournament.ScheduledEvent.IsActive())
				{
					Debug.LogWarning("Tournament is not active yet but still is in current tournament");
				}
			}
		}

		if (expiredTournaments.Count > 0)
		{
			foreach (Tournament tournament in expiredTournaments)
			{
				Player.Current.Tournaments.RemoveCurrentTournament(tournament.Config.Id);
				// Its mode is unregistered as it leaves the current list.
				tournament.UnregisterMode();
			}

			if (notifyChanges)
			{
				GameEvents.OnTournamentsExpired(expiredTournaments);
			}
		}
		
		// Promote active tournaments from the database
		List<Tournament> newTournaments = new List<Tournament>();
		foreach (TournamentConfig config in Databases.TournamentDB.GetTournamentConfigs())
		{
			ScheduledEvent tournamentEvent = config.GetScheduledEvent();
			// A null schedule, which GetScheduledEvent logs, skips the config until a later
			// refresh.
			if (!currentTournaments.ContainsKey(config.Id) && tournamentEvent != null && tournamentEvent.IsActive())
			{
				
				Tournament newTournament = TournamentFactory.Create(config);
				if (newTournament != null)
				{
					
					newTournaments.Add(newTournament);
					Player.Current.Tournaments.AddCurrentTournament(newTournament);
					RegisterTournamentTimer(newTournament);
				}
			}
		}
		
		if (newTournaments.Count > 0 && notifyChanges)
		{
			GameEvents.OnTournamentsAvailable(newTournaments);
		}
	}

	/// <summary>
	/// For a crew tournament with no crew name, raises FishingCrewRequired, which this manager
	/// answers with the crew popup, and reports failure without charging. Otherwise the price is
	/// charged first and the tournament is entered only in the success callback; onSuccess may be
	/// null.
	/// </summary>
	public void EnterRankedTournament(Tournament t, System.Action onSuccess, System.Action onFailure)
	{
		if (t.Config.IsFishingCrewRequired)
		{
			string crew = Player.Current.Tournaments.GetFishingCrewName();
			if (!string.IsNullOrEmpty(crew))
			{
				PurchaseHelper.TryExpense(t.Config.GetPrice(), () => {
					t.EnterWithCrew(crew);
					if(onSuccess != null)
					{
						onSuccess();
					}
				}, onFailure, new EventContextExpenseTournamentEntry(t.Config));
			}
			else
			{
				// Prompt to enter crew
				GameEvents.OnFishingCrewRequired();
				if(onFailure != null)
				{
					onFailure();
				}
			}
		}
		else
		{
			PurchaseHelper.TryExpense(t.Config.GetPrice(), () => {
				t.Enter();
				if(onSuccess != null)
				{
					onSuccess();
				}
			}, onFailure, new EventContextExpenseTournamentEntry(t.Config));
		}
	}
	
	// Player-drive Claim Tournament Reward
	public void ClaimTournamentReward(Tournament t)
	{
		// Claims only after the schedule has expired; earlier calls do nothing.
		if (t.ScheduledEvent.IsExpired())
		{
			t.Claim();
		}
	}

	/// <summary>
	/// Return a Tournament that matched the Leaderboard ID
	/// </summary>
	/// <param name="leaderboardId">The Leaderboard ID that we are looking for. Could be a crew Leaderboard.</param>
	/// <returns> The Tournament. Could be null if the leaderboard is not related to any known tournaments. </returns>
	public Tournament GetTournament(string leaderboardId)
	{
		// Current tournaments are searched before past ones; either the personal or the crew
		// leaderboard id matches.
		foreach(Tournament t in Player.Current.Tournaments.GetCurrentTournaments().Values)
		{
			TournamentEntry entry = t.GetRankedEntry();
			if(entry.GetLeaderboardId(t) == leaderboardId || entry.GetCrewLeaderboardId(t) == leaderboardId)
			{
				return t;
			}
		}

		foreach(Tournament t in Player.Current.Tournaments.GetPastTournaments())
		{
			TournamentEntry entry = t.GetRankedEntry();
			if(entry.GetLeaderboardId(t) == leaderboardId || entry.GetCrewLeaderboardId(t) == leaderboardId)
			{
				return t;
			}
		}

		return null;
	}
	
	public List<Tournament> GetCurrentTournaments()
	{
		// Returns a copy so callers and filters can remove items without changing the profile's
		// collection.
		return new List<Tournament>(Player.Current.Tournaments.GetCurrentTournaments().Values);
	}

	public List<Tournament> GetCurrentTournaments(TournamentFilter filter)
	{
		return FilterTournaments(GetCurrentTournaments(), filter);
	}

	public List<Tournament> GetEnteredTournaments(TournamentFilter filter)
	{
		List<Tournament> tournaments = GetCurrentTournaments(filter);

		if (tournaments.Count > 0)
		{
			tournaments.RemoveAll((t) => {
				return t.IsEntered == false; 
			});
		}

		return tournaments;
	}
	
	public List<Tournament> GetPastTournaments()
	{
		return new List<Tournament>(Player.Current.Tournaments.GetPastTournaments());
	}

	public List<Tournament> GetPastTournaments(TournamentFilter filter)
	{
		return FilterTournaments(GetPastTournaments(), filter);
	}

	/// <summary>
	/// Removes items from the list it is given; any filter other than FishingCrew or Personal
	/// returns the list unchanged.
	/// </summary>
	private List<Tournament> FilterTournaments(List<Tournament> tournaments, TournamentFilter filter)
	{
		if (filter == TournamentFilter.FishingCrew)
		{
			tournaments.RemoveAll((t) => {
				return t.Config.IsFishingCrewRequired == false; 
			});
		}
		
		if (filter == TournamentFilter.Personal)
		{
			tournaments.RemoveAll((t) => {
				return t.Config.IsFishingCrewRequired == true; 
			});
		}
		
		return tournaments;
	}

	public int GetUnclaimedTournamentCount(TournamentFilter filter)
	{
		int count = 0;
		foreach (Tournament t in GetPastTournaments(filter))
		{
			if (t.IsClaimed == false)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Refreshes the expired tournament's leaderboards, then moves it out of the current list with
	/// events raised, and drops the fired timer so UnregisterTimers won't unregister it again.
	/// </summary>
	private void OnTournamentExpiration(Tournament t, Timer timer) 
	{
		// Remove all expired tournaments
		RefreshLeaderboards(t);
		RefreshTournaments(true);

		_timers.Remove(timer);
	}
	
	private void RefreshLeaderboards(Tournament t) 
	{
		if (t != null)
		{
			// One refresh per entry, each with its own leaderboard id and crew id.
			foreach (TournamentEntry e in t.Entries)
			{
				string leaderboardId = e.GetLeaderboardId(t);
				AutoSingleton<LeaderboardsManager>.Instance.RefreshRankedLeaderboard(leaderboardId, e.CrewId, t.Mode.BiggerIsBetter);
			}
		}
	}

	public Tournament GetTournamentForLocation(LocationConfig location)
	{
		IDictionary<string, Tournament>currentTournaments = Player.Current.Tournaments.GetCurrentTournaments();
		foreach (Tournament t in currentTournaments.Values)
		{
			// Returns the first current tournament whose mode is set for the location; tournaments
			// without a mode are skipped.
			if (t.Mode != null && t.Mode.LocationId == location.Id )
			{
				return t;
			}
		}
		
		// Not found
		return null;
	}

	private void OnScheduleNotifications()
	{
		IDictionary<string, Tournament> currentTournaments = Player.Current.Tournaments.GetCurrentTournaments();
		List<Tournament> tournaments = new List<Tournament>(currentTournaments.Values);
		// Crew and personal tournaments are scheduled separately, with different notification
		// targets and text prefixes.
		List<Tournament> crewTournaments = tournaments.FindAll((t) => { return t.Config.IsFishingCrewRequired; });

		// These tournaments will no longer be needed for notifications
		tournaments.RemoveAll ((t) => { return t.Config.IsFishingCrewRequired; });

		ScheduleTournamentEndedNotifications(tournaments, LocationNotificationTarget.tournamentEnded, "txt_tournamentEnded");
		ScheduleTournamentEndedNotifications(crewTournaments, LocationNotificationTarget.fishingCrewTournamentEnded, "txt_tournamentCrewEnded");
	}

	/// <summary>
	/// Only entered tournaments with a score and time left get a notification. Tournaments whose
	/// end rounds to the same whole minute share one notification; for example, endings 59.7 and
	/// 60.2 minutes away both round to 60.
	/// </summary>
	private void ScheduleTournamentEndedNotifications(List<Tournament> tournaments, LocationNotificationTarget notifTarget, string textIdPrefix)
	{
		// Tournaments ending in the same rounded minute share one notification.
		Dictionary<double, List<Tournament>> grouped = new Dictionary<double, List<Tournament>>();
		DateTime now = DateTime.UtcNow;
		foreach (Tournament t in tournaments)
		{
			if (t.IsEntered && t.HasScore())
			{
				if (t.ScheduledEvent.GetSecondsLeft() > 0f)
				{
					double minutesLeft = System.Math.Round((t.ScheduledEvent.EndDate - now).TotalMinutes);
					if (!grouped.ContainsKey(minutesLeft))
					{
						grouped[minutesLeft] = new List<Tournament>();
					}

					grouped[minutesLeft].Add(t);
				}
				else
				{
					Debug.LogWarning(string.Format("Invalid schedule event for tournament {0} detected. This should not happen", t.Config.Id));
				}
			}
		}

		// random jitter to a deterministic number of seconds to let game think tournament is complete to not show claim reward dialogs right at the same time
		float randomJitter = UnityEngine.Random.Range(0f, Databases.KeyValueDB.Get<float>(TOURNAMENTS.NOTIFICATIONS_OFFSET, 300f));
		// One jitter value, between zero and the configured offset with 300 as the fallback, is
		// added to every group in this call.
		foreach (KeyValuePair<double, List<Tournament>> e in grouped)
		{
			if (e.Value.Count > 0)
			{
				// get first tournament
				Tournament t = e.Value[0];
				// A single tournament gets its title in the texts and its leaderboard id in the
				// tap data; a group gets generic texts and no leaderboard id.
				bool isOneTournament = e.Value.Count == 1;

				// set default tap action to show a dialog with the leaderboard
				Hashtable data = new Hashtable();
				if (isOneTournament)
				{
					data["LeaderboardId"] = t.GetRankedEntry().GetLeaderboardId(t);
				}
				
				// The date uses the first tournament's seconds left plus the jitter, counted from
				// local time.
				GameNotification gameNotification = new GameNotification
				{
					Date = DateTime.Now.AddSeconds(t.ScheduledEvent.GetSecondsLeft()+randomJitter),
					Title = isOneTournament ? new LocalizedText(textIdPrefix + "NotificationTitle", t.GetTitle()) : new LocalizedText(textIdPrefix + "GroupedNotificationTitle"),
					Message = isOneTournament ? new LocalizedText(textIdPrefix + "NotificationDescr", t.GetTitle()) : new LocalizedText(textIdPrefix + "GroupedNotificationDescr"),
					Target = notifTarget,
					Data = data
				};

				AutoSingleton<NotificationManager>.Instance.ScheduleLocalNotification(gameNotification);
			}
		}
	}
}
