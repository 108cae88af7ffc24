/*
 * Persistent singleton that turns game events into on-screen notifications and shows them one at a
 * time. Event handlers build GameNotification objects and either push them straight into a FIFO
 * queue or, for museum and aquarium events, hand them to stackers. The stackers later push a
 * single item or a summary into the same queue. Update shows the head of the queue only when no
 * notification widget exists, no popup is open and nothing is loading. When the shown widget
 * reports it is hidden, Pop destroys it, which lets the next notification through on a later
 * frame.
 */
using Beebyte.Obfuscator;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Skip]
public class GameNotificationManager : AutoSingleton<GameNotificationManager>
{
	/// <summary>
	/// Pending notifications in arrival order; only Queue adds to it and only Update removes from
	/// it.
	/// </summary>
	private Queue<GameNotification> _queue;

	/// <summary>
	/// The notification on screen, or null; Update uses it as the one-at-a-time gate. After Pop
	/// destroys its GameObject, Unity's overloaded == makes this reference test as null again.
	/// </summary>
	private WidgetGameNotification _widget;

	private MuseumNotificationStacker _museumStacker;

	private AquariumNotificationStacker _aquariumStacker;

	private MenuCanvas _canvas;

	protected override void OnAwake()
	{
		// Keeps the manager and its pending queue alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this);
		this._queue = new Queue<GameNotification>();
		// Both stackers feed this.Queue, so their output lands in the same queue as direct
		// notifications. Museum events merge when they arrive within 0.5 s of the previous one,
		// aquarium events within 1 s.
		this._museumStacker = new MuseumNotificationStacker(0.5f, new Action<GameNotification>(this.Queue));
		this._aquariumStacker = new AquariumNotificationStacker(1f, new Action<GameNotification>(this.Queue));
		base.OnAwake();
	}

	private void OnEnable()
	{
		// Each subscription has a matching removal in OnDisable. Removing with a new delegate
		// instance works because delegates compare equal by target and method.
		GameEvents.AchievementCompletedEvent += new Action<Achievement>(this.OnAchievementCompleted);
		GameEvents.AquariumFishReachedMaxGrowthEvent += new Action<FishProfile, AquariumProfile>(this.OnAquariumFishFullyGrown);
		GameEvents.FriendsLeaderboardScoreBeatenEvent += new Action<DateTime, FriendScoreContextData>(this.OnLeaderboardFriendScoreBeaten);
		GameEvents.FriendsCatchEvent += new Action<DateTime, FriendCatchContextData>(this.OnFriendCatch);
		GameEvents.MuseumFullEvent += new Action<MuseumProfile>(this.OnMuseumFull);
		GameEvents.TournamentScoreBeatenEvent += new Action<DateTime, TournamentScoreContextData>(this.OnTournamentScoreBeaten);
		GameEvents.TournamentsExpiredEvent += new Action<List<Tournament>>(this.OnTournamentExpired);
	}

	private void OnDisable()
	{
		GameEvents.AchievementCompletedEvent -= new Action<Achievement>(this.OnAchievementCompleted);
		GameEvents.AquariumFishReachedMaxGrowthEvent -= new Action<FishProfile, AquariumProfile>(this.OnAquariumFishFullyGrown);
		GameEvents.FriendsLeaderboardScoreBeatenEvent -= new Action<DateTime, FriendScoreContextData>(this.OnLeaderboardFriendScoreBeaten);
		GameEvents.FriendsCatchEvent -= new Action<DateTime, FriendCatchContextData>(this.OnFriendCatch);
		GameEvents.MuseumFullEvent -= new Action<MuseumProfile>(this.OnMuseumFull);
		GameEvents.TournamentScoreBeatenEvent -= new Action<DateTime, TournamentScoreContextData>(this.OnTournamentScoreBeaten);
		GameEvents.TournamentsExpiredEvent -= new Action<List<Tournament>>(this.OnTournamentExpired);
	}

	private void OnAchievementCompleted(Achievement achievement)
	{
		GameNotification gn = new GameNotification
		{
			Title = achievement.GetName(),
			Message = achievement.GetDescription(),
			CreateIcon = (() => achievement.Config.GetVisual()),
			Target = LocationNotificationTarget.achievement
		};
		this.Queue(gn);
	}

	private void OnAquariumFishFullyGrown(FishProfile fishProfile, AquariumProfile ap)
	{
		LocalizedText message = new LocalizedText("txt_aquariumFishGrown", new object[]
		{
			new LocalizedText(fishProfile.Config.GetName())
		});
		GameNotification gn = new GameNotification
		{
			Message = message,
			CreateIcon = (() => WidgetFish.Create(fishProfile.Config, false).gameObject),
			Target = LocationNotificationTarget.aquarium
		};
		// Goes through the stacker, so several fish finishing growth together become one summary.
		this._aquariumStacker.StackNotification(gn);
	}

	private void OnLeaderboardFriendScoreBeaten(DateTime time, FriendScoreContextData context)
	{
		// Stale events are dropped, as are ones whose fish config is invalid or whose friend is
		// not in the friend list.
		if (!this.IsRecentNotification(time))
		{
			return;
		}
		// The leaderboard type is used as the fish id.
		FishConfig config = Databases.FishDB.GetFishConfig(context.LeaderboardType);
		if (!config.IsValid())
		{
			return;
		}
		ValnevexFriend friend = AutoSingleton<Frankfurt.SocialManager>.Instance.Friends.GetFriend(context.ValnevexId);
		if (friend == null)
		{
			return;
		}
		GameNotification gn = new GameNotification
		{
			Message = new LocalizedText("txt_friendScoreBeatenDescr", new object[]
			{
				friend.GetDisplayName(),
				config.GetName().Localize()
			}),
			CreateIcon = (() => WidgetFish.Create(config, false).gameObject),
			Data = context.ToJsonData(),
			Target = LocationNotificationTarget.friendScore
		};
		this.Queue(gn);
	}

	private void OnFriendCatch(DateTime time, FriendCatchContextData context)
	{
		if (!this.IsRecentNotification(time))
		{
			return;
		}
		FishConfig config = Databases.FishDB.GetFishConfig(context.FishId);
		if (!config.IsValid())
		{
			return;
		}
		ValnevexFriend friend = AutoSingleton<Frankfurt.SocialManager>.Instance.Friends.GetFriend(context.ValnevexId);
		if (friend == null)
		{
			return;
		}
		GameNotification gn = new GameNotification
		{
			Message = new LocalizedText("txt_friendCatchNewsDescr", new object[]
			{
				friend.GetDisplayName(),
				config.GetName().Localize(),
				context.FishRating.GetTMProSprite()
			}),
			CreateIcon = (() => WidgetFish.Create(config, false).gameObject),
			Data = context.ToJsonData(),
			Target = LocationNotificationTarget.friendCatch
		};
		this.Queue(gn);
	}

	private void OnMuseumFull(MuseumProfile museum)
	{
		GameNotification gn = new GameNotification()
		{
			Title = new LocalizedText("txt_museumNotificationTitle"),
			Message = new LocalizedText("txt_museumNotificationDescr", new object[]
			{
				museum.GetTitle()
			}),
			CreateIcon = (() => ImageHelper.CreateImage("iconMuseum", ImageHelper.FailMode.useDefault)),
			Target = LocationNotificationTarget.museums
		};
		// With the 0.5 s delay, museums filling at 10.0, 10.2 and 10.4 s give one summary
		// reporting 3 at 10.9 s.
		this._museumStacker.StackNotification(gn);
	}

	private void OnTournamentScoreBeaten(DateTime time, TournamentScoreContextData context)
	{
		if (!this.IsRecentNotification(time))
		{
			return;
		}
		// No notification is made when the leaderboard id maps to no tournament of the current
		// player.
		Tournament t = Player.Current.Tournaments.GetTournamentFromLeaderboardId(context.LeaderboardId);
		if (t == null)
		{
			return;
		}
		GameNotification gn = new GameNotification
		{
			Message = new LocalizedText("txt_tournamentScoreBeatenDescr", new object[]
			{
				context.DisplayName,
				t.GetTitle()
			}),
			CreateIcon = (() => t.GetIcon()),
			Data = context.ToJsonData(),
			Target = LocationNotificationTarget.tournamentScore
		};
		this.Queue(gn);
	}

	private bool IsRecentNotification(DateTime time)
	{
		// Compared against DateTime.UtcNow: an event 90 seconds old passes, and one 121 seconds
		// old is dropped.
		return time >= DateTime.UtcNow.AddMinutes(-2);
	}

	private void OnTournamentExpired(List<Tournament> expiredTournaments)
	{
		foreach (Tournament t in expiredTournaments)
		{
			// Only entered tournaments are considered, and only if they ended no more than 5
			// seconds before this check or end later. For example, a tournament that ended 10 s
			// ago raises nothing.
			if (t.IsEntered)
			{
				if (t.ScheduledEvent.EndDate >= DateTime.UtcNow.AddSeconds(-5))
				{
					Hashtable data = new Hashtable();
					// The ranked entry's leaderboard id travels in Data with either notification.
					data["LeaderboardId"] = t.GetRankedEntry().GetLeaderboardId(t);
					// Crew tournaments get their own message key and target; otherwise both
					// notifications are built the same way.
					if (t.Config.IsFishingCrewRequired)
					{
                        GameNotification crewTournamentEndedNotif = new GameNotification
                        {
                            Title = t.GetTitle(),
                            Message = new LocalizedText("txt_tournamentCrewEndedNotificationDescr", new object[]
                            {
                                t.GetTitle()
                            }),
                            CreateIcon = t.GetIcon,
                            Target = LocationNotificationTarget.fishingCrewTournamentEnded,
                            Data = data
                        };
                        this.Queue(crewTournamentEndedNotif);
					}
					else
					{
					    GameNotification tournamentEndedNotif = new GameNotification
					    {
						Title = t.GetTitle(),
						Message = new LocalizedText("txt_tournamentEndedNotificationDescr", new object[]
						{
							t.GetTitle()
						}),
						CreateIcon = t.GetIcon,
						Target = LocationNotificationTarget.tournamentEnded,
						Data = data
					};
					this.Queue(tournamentEndedNotif);
					}
				}
			}
		}
	}

	private void RefreshCanvas()
	{
		// Created on first use, and again if the canvas object was destroyed, since a destroyed
		// Unity object tests equal to null.
		if (this._canvas == null)
		{
			this._canvas = MenuCanvas.Create(300);
		}
	}

	private void Queue(GameNotification gn)
	{
		this._queue.Enqueue(gn);
	}

	private void Pop()
	{
		// Runs from the widget's hidden event. Destroying the widget's GameObject is what frees
		// the slot checked in Update.
		if (this._widget != null)
		{
			UnityEngine.Object.Destroy(this._widget.gameObject);
		}
	}

	private void Show(GameNotification gn)
	{
		this.RefreshCanvas();
		this._widget = WidgetGameNotification.Create(gn);
		this._widget.transform.SetParent(this._canvas.transform, false);
		// Without this listener _widget would never clear, and no further notification would be
		// shown.
		this._widget.OnHiddenEvent.AddListener(new UnityEngine.Events.UnityAction(this.Pop));
		this._widget.Show();
	}

	private void Update()
	{
		// Waits while a widget is up, a popup is open or loading is in progress. At most one
		// notification starts per frame.
		if (this._widget == null && this._queue.Count > 0 && AutoSingleton<PopupManager>.Instance.Count == 0 && !AutoSingleton<LoadingManager>.Instance.IsLoading)
		{
			this.Show(this._queue.Dequeue());
		}
		// Stackers are polled every frame. Anything they queue now can appear on a later frame at
		// the earliest, because the dequeue above has already run.
		if (this._museumStacker != null)
		{
			this._museumStacker.MaybeQueueNotification();
		}
		if (this._aquariumStacker != null)
		{
			this._aquariumStacker.MaybeQueueNotification();
		}
	}
}
