/*
 * Holds the local player's profile as a set of section objects and moves them between memory and
 * the saved Hashtable under the "Player" preference. Current creates the single local instance on
 * first access, loads it, then calls Initialize to register event handlers and Init every section.
 * Saving happens when preferences are about to be written, or after inventory changes subject to a
 * throttle. When preferences are replaced wholesale, the instance tears down, reloads and
 * re-initialises in place. FromJsonData and FromPublicData build other instances that are loaded
 * but never initialised.
 */
using Frankfurt;
using System;
using System.Collections;
using UnityEngine;

public class Player : IBackendProfile, IComparable
{
	private static Player _current;

	private float _lastSaveTimestamp;

	/// <summary>
	/// Private, so instances come only from Current, FromJsonData and FromPublicData.
	/// </summary>
	private Player()
	{
	}

	public static Player Current
	{
		get
		{
			if (Player._current == null)
			{
				Player._current = new Player();
				// Load runs before Initialize because registration and Init work on the section
				// objects Load creates.
				Player._current.Load(Preference.GetHashtable("Player", null));
				Player._current.Initialize();
			}
			return Player._current;
		}
	}

	public PlayerStatsProfile Stats { get; private set; }

	public PlayerLootProfile Loot { get; private set; }

	public PlayerFishBookProfile FishBook { get; private set; }

	public PlayerProgressProfile Progress { get; private set; }

	public PlayerGearProfile Gear { get; private set; }

	public PlayerAquariumProfile Aquarium { get; private set; }

	public PlayerShopProfile Shop { get; private set; }

	public PlayerBountiesProfile Bounties { get; private set; }

	public PlayerAchievementsProfile Achievements { get; private set; }

	public PlayerOptionsProfile Options { get; private set; }

	public PlayerLocationsProfile Locations { get; private set; }

	public PlayerTutorialProfile Tutorials { get; private set; }

	public PlayerNewsFeedProfile NewsFeed { get; private set; }

	public PlayerTournamentsProfile Tournaments { get; private set; }

	public PlayerMuseumsProfile Museums { get; private set; }

	public PlayerRewardProfile Rewards { get; private set; }

	public PlayerInviteLadderProfile Invites { get; private set; }

	public PlayerGameUpdateProfile GameUpdate { get; private set; }

	#region JSON Load and Save

	public Hashtable GetPrivateData()
	{
		return Preference.Data();
	}

	public static Player FromJsonData(Hashtable ht)
	{
		Player player = new Player();
		// Reads a nested "Player" table, whereas FromPublicData takes the sections at the top
		// level. If the key is missing, every section loads from an empty table.
		player.Load(JsonUtil.ExtractHashtable(ht, "Player", new Hashtable(), false));
		return player;
	}

	public static Player FromPublicData(Hashtable ht)
	{
		Player player = new Player();
		player.Load(ht);
		return player;
	}

	#endregion

	#region Backend-Related

	public int CompareTo(object obj)
	{
		Player p = obj as Player;
		int result = 0;
		// Ascending order by XP collected, then coins, then cash. For example, with equal XP and
		// coins of 100 versus 200, the result is -1.
		double ourXP = Stats.GetGeneralStat(StatsType.lootXPCollected);
		double otherXP = p.Stats.GetGeneralStat(StatsType.lootXPCollected);
		result = ourXP.CompareTo(otherXP);
		if (result == 0)
		{
			double ourCoins = Stats.GetGeneralStat(StatsType.lootCoinsCollected);
			double otherCoins = p.Stats.GetGeneralStat(StatsType.lootCoinsCollected);
			result = ourCoins.CompareTo(otherCoins);
			if (result == 0)
			{
				double ourCash = Stats.GetGeneralStat(StatsType.lootCashCollected);
				double otherCash = p.Stats.GetGeneralStat(StatsType.lootCashCollected);
				result = ourCash.CompareTo(otherCash);
			}
		}
		return result;
	}

	#endregion

	#region Loading and Saving

	/// <summary>
	/// Each missing key yields an empty Hashtable, so every property is non-null after Load. Keys
	/// must match those written in GetData, including "InviteLadder" for Invites.
	/// </summary>
	private void Load(Hashtable ht)
	{
		FishBook = new PlayerFishBookProfile(JsonUtil.ExtractHashtable(ht, "FishBook", new Hashtable(), false));
		Stats = new PlayerStatsProfile(this, JsonUtil.ExtractHashtable(ht, "Stats", new Hashtable(), false));
		Loot = new PlayerLootProfile(JsonUtil.ExtractHashtable(ht, "Loot", new Hashtable(), false));
		Progress = new PlayerProgressProfile(this, JsonUtil.ExtractHashtable(ht, "Progress", new Hashtable(), false));
		Gear = new PlayerGearProfile(JsonUtil.ExtractHashtable(ht, "Gear", new Hashtable(), false));
		Aquarium = new PlayerAquariumProfile(JsonUtil.ExtractHashtable(ht, "Aquarium", new Hashtable(), false));
		Shop = new PlayerShopProfile(JsonUtil.ExtractHashtable(ht, "Shop", new Hashtable(), false));
		Bounties = new PlayerBountiesProfile(JsonUtil.ExtractHashtable(ht, "Bounties", new Hashtable(), false));
		Achievements = new PlayerAchievementsProfile(JsonUtil.ExtractHashtable(ht, "Achievements", new Hashtable(), false));
		Options = new PlayerOptionsProfile(JsonUtil.ExtractHashtable(ht, "Options", new Hashtable(), false));
		Locations = new PlayerLocationsProfile(JsonUtil.ExtractHashtable(ht, "Locations", new Hashtable(), false));
		Tutorials = new PlayerTutorialProfile(this, JsonUtil.ExtractHashtable(ht, "Tutorials", new Hashtable(), false));
		NewsFeed = new PlayerNewsFeedProfile(JsonUtil.ExtractHashtable(ht, "NewsFeed", new Hashtable(), false));
		Tournaments = new PlayerTournamentsProfile(JsonUtil.ExtractHashtable(ht, "Tournaments", new Hashtable(), false));
		Museums = new PlayerMuseumsProfile(JsonUtil.ExtractHashtable(ht, "Museums", new Hashtable(), false));
		Rewards = new PlayerRewardProfile(JsonUtil.ExtractHashtable(ht, "Rewards", new Hashtable(), false));
		Invites = new PlayerInviteLadderProfile(JsonUtil.ExtractHashtable(ht, "InviteLadder", new Hashtable(), false));
		GameUpdate = new PlayerGameUpdateProfile(JsonUtil.ExtractHashtable(ht, "GameUpdate", new Hashtable(), false));
	}

	private Hashtable GetData()
	{
		return new Hashtable
		{
			{
				"Stats",
				Stats.ToJsonData()
			},
			{
				"Loot",
				Loot.ToJsonData()
			},
			{
				"FishBook",
				FishBook.ToJsonData()
			},
			{
				"Progress",
				Progress.ToJsonData()
			},
			{
				"Gear",
				Gear.ToJsonData()
			},
			{
				"Aquarium",
				Aquarium.ToJsonData()
			},
			{
				"Shop",
				Shop.ToJsonData()
			},
			{
				"Bounties",
				Bounties.ToJsonData()
			},
			{
				"Achievements",
				Achievements.ToJsonData()
			},
			{
				"Options",
				Options.ToJsonData()
			},
			{
				"Locations",
				Locations.ToJsonData()
			},
			{
				"Tutorials",
				Tutorials.ToJsonData()
			},
			{
				"NewsFeed",
				NewsFeed.ToJsonData()
			},
			{
				"Tournaments",
				Tournaments.ToJsonData()
			},
			{
				"Museums",
				Museums.ToJsonData()
			},
			{
				"Rewards",
				Rewards.ToJsonData()
			},
			{
				"InviteLadder",
				Invites.ToJsonData()
			},
			{
				"GameUpdate",
				GameUpdate.ToJsonData()
			}
		};
	}

	private void TrySave()
	{
		// Throttle window in seconds, read from the key-value database, with 30 as the fallback.
		float maxSaveTime = Databases.KeyValueDB.Get<float>(BACKEND.PROFILE_PUT_TIMER, 30f);
		// Saves only when more than the window has passed since the last save. With 30 s and a
		// save at 40 s, a change at 60 s is skipped and one at 75 s saves. Since
		// _lastSaveTimestamp starts at 0, the first change after 30 s of runtime saves.
		if (Time.realtimeSinceStartup - this._lastSaveTimestamp > maxSaveTime)
		{
			this.Save();
			// Save only writes into the preference data; this call then asks Preference to persist
			// it.
			Preference.TrySave(false);
			this._lastSaveTimestamp = Time.realtimeSinceStartup;
		}
	}

	private void Save()
	{
		Preference.SetHashtable("Player", this.GetData());
	}

	private void Initialize()
	{
		// Player's own handlers are registered first, then each section's Init runs in a fixed
		// order.
		this.RegisterEvents();
		Stats.Init();
		Loot.Init();
		FishBook.Init();
		Progress.Init();
		Gear.Init();
		Aquarium.Init();
		Shop.Init();
		Bounties.Init();
		Achievements.Init();
		Options.Init();
		Locations.Init();
		Tutorials.Init();
		NewsFeed.Init();
		Tournaments.Init();
		Museums.Init();
		Rewards.Init();
		Invites.Init();
		GameUpdate.Init();
	}

	private void Clean()
	{
		// Mirrors Initialize so the sections about to be replaced stop reacting to events.
		this.UnregisterEvents();
		Stats.Clean();
		Loot.Clean();
		FishBook.Clean();
		Progress.Clean();
		Gear.Clean();
		Aquarium.Clean();
		Shop.Clean();
		Bounties.Clean();
		Achievements.Clean();
		Options.Clean();
		Locations.Clean();
		Tutorials.Clean();
		NewsFeed.Clean();
		Tournaments.Clean();
		Museums.Clean();
		Rewards.Clean();
		Invites.Clean();
		GameUpdate.Clean();
	}

	private void RegisterEvents()
	{
		SystemEvents.BeforePreferenceSaveEvent += new Action<bool>(this.OnBeforePreferenceSave);
		SystemEvents.PreferenceOverriddenEvent += new Action(this.OnPreferenceOverridden);
		GameEvents.InventoryChangedEvent += new Action<Inventory, int, EventContext>(this.OnInventoryChanged);
	}

	private void UnregisterEvents()
	{
		SystemEvents.BeforePreferenceSaveEvent -= new Action<bool>(this.OnBeforePreferenceSave);
		SystemEvents.PreferenceOverriddenEvent -= new Action(this.OnPreferenceOverridden);
		GameEvents.InventoryChangedEvent -= new Action<Inventory, int, EventContext>(this.OnInventoryChanged);
	}

	private void OnInventoryChanged(Inventory inv, int delta, EventContext e)
	{
		// Every inventory change attempts a save, subject to the throttle in TrySave.
		this.TrySave();
	}

	private void OnBeforePreferenceSave(bool pause)
	{
		// Writes the sections into preferences just before preferences are persisted, so the write
		// contains current data; the server gets the same data.
		this.Save();
		AutoSingleton<BackendManager>.Instance.PutProfile(this);
	}

	private void OnPreferenceOverridden()
	{
		// Clean must run on the old sections before Load replaces them; otherwise their handlers
		// stay subscribed with no reference left to remove them. Initialize then wires up the new
		// sections, and the event lets other code refresh.
		this.Clean();
		this.Load(Preference.GetHashtable("Player", null));
		this.Initialize();
		GameEvents.OnCurrentPlayerChanged();
	}

	#endregion

}
