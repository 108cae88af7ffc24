/*
 * Keeps the player's achievements keyed by achievement id and derives the shown list, in which
 * each achievement group shows one member at a time. The constructor restores saved achievements,
 * then adds a fresh one for every configured achievement missing from the save. Init builds the
 * shown list, checks completion and wires up each achievement's events. Claiming a grouped
 * achievement rebuilds the list so the next group member can appear.
 */
using Frankfurt;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAchievementsProfile : Profile
{
	private Dictionary<string, Achievement> _achievements;

	private List<Achievement> _availableAchievements;

	public PlayerAchievementsProfile(Hashtable data) : base(data)
	{
		this._achievements = new Dictionary<string, Achievement>();
		this._availableAchievements = new List<Achievement>();
		ArrayList achievementArrayList = JsonUtil.ExtractArrayList(data, "Achievements", null, false);
		if (achievementArrayList != null)
		{
			foreach (object obj in achievementArrayList)
			{
				Hashtable achHashtable = obj as Hashtable;
				if (achHashtable != null)
				{
					Achievement achievement = AchievementFactory.Create(achHashtable);
					if (achievement != null)
					{
						// Dictionary.Add throws if two saved entries share an id. Entries that are
						// not tables are skipped without a warning.
						this._achievements.Add(achievement.Config.AchievementId, achievement);
					}
					else
					{
						Debug.LogWarning("Invalid achievement detected in save file!");
					}
				}
			}
		}
		using (IEnumerator<AchievementConfig> enumerator = Databases.AchievementsDB.GetConfigs().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				AchievementConfig config = enumerator.Current;
				// Saved state wins; configs only fill in achievements the save lacks.
				if (!this._achievements.ContainsKey(config.AchievementId))
				{
					Achievement achievement = AchievementFactory.Create(config);
					if (achievement != null)
					{
						this._achievements.Add(achievement.Config.AchievementId, achievement);
					}
				}
			}
		}
	}

	#region Load and Save

	public override void Init()
	{
		this.RefreshAvailableAchievements();
		foreach (Achievement achievement in this._achievements.Values)
		{
			achievement.CheckCompletion();
			achievement.RegisterEvents();
		}
		base.Init();
	}

	public override void Clean()
	{
		foreach (Achievement achievement in this._achievements.Values)
		{
			achievement.UnregisterEvents();
		}
		base.Clean();
	}

	protected override void RegisterEvents()
	{
		GameEvents.AchievementClaimedEvent += new Action<Achievement>(this.OnAchievementClaimed);
	}

	protected override void UnregisterEvents()
	{
		GameEvents.AchievementClaimedEvent -= new Action<Achievement>(this.OnAchievementClaimed);
	}

	public override Hashtable ToJsonData()
	{
		Hashtable data = new Hashtable();
		ArrayList achievementArrayList = new ArrayList();
		foreach (KeyValuePair<string, Achievement> keyValuePair in this._achievements)
		{
			achievementArrayList.Add(keyValuePair.Value.ToJsonData());
		}
		data["Achievements"] = achievementArrayList;
		return data;
	}

	#endregion

	#region Event Handlers

	private void OnAchievementClaimed(Achievement achievement)
	{
		// Only grouped claims can change which group member is shown, so other claims leave the
		// list as is.
		if (achievement.IsGrouped)
		{
			this.RefreshAvailableAchievements();
		}
	}

	#endregion

	private void RefreshAvailableAchievements()
	{
		this._availableAchievements.Clear();
		using (Dictionary<string, Achievement>.Enumerator enumerator = this._achievements.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, Achievement> entry = enumerator.Current;
				// Looks for an already listed grouped achievement with the same non-empty group
				// id. If none is listed, the entry is added; if one is listed and claimed, the
				// entry replaces it; if it is unclaimed, the entry is skipped. For example, with
				// A1 claimed and A2 and A3 unclaimed, enumerated in that order, A1 is added, A2
				// replaces it, and A3 is skipped. The result therefore depends on dictionary
				// enumeration order.
				Achievement availableInGroup = this._availableAchievements.Find((Achievement a) => a.IsGrouped && a.Config.GroupId == entry.Value.Config.GroupId && !string.IsNullOrEmpty(a.Config.GroupId));
				if (availableInGroup == null || availableInGroup.IsClaimed)
				{
					if (availableInGroup != null)
					{
						this._availableAchievements.Remove(availableInGroup);
					}
					this._availableAchievements.Add(entry.Value);
				}
			}
		}
		// Ordered by Achievement's own comparison.
		this._availableAchievements.Sort();
	}

	public int GetClaimableAchievementCount()
	{
		int count = 0;
		// Counts only the shown list, so a completed but unclaimed achievement hidden behind
		// another member of its group is not counted.
		using (List<Achievement>.Enumerator enumerator = this.GetAvailableAchievements().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Achievement achievement = enumerator.Current;
				if (achievement.IsCompleted && !achievement.IsClaimed)
				{
					count++;
				}
			}
		}
		return count;
	}

	public List<Achievement> GetAvailableAchievements()
	{
		// Returns the live list rather than a copy; RefreshAvailableAchievements clears and
		// refills this same instance.
		return this._availableAchievements;
	}

	public void Claim(Achievement achievement)
	{
		// Registration is checked by id only.
		if (this._achievements.ContainsKey(achievement.Config.AchievementId))
		{
			achievement.Claim();
		}
		else
		{
			Debug.LogWarning("Cannot claim achievement because achievement is not registered properly : " + achievement.Config.AchievementId);
		}
	}

	public IEnumerable<Achievement> GetAchievements()
	{
		return this._achievements.Values;
	}

	public int GetTotalAchievementCount()
	{
		return this._achievements.Count;
	}

	public int GetCompletedAchievementCount()
	{
		int result = 0;
		using (Dictionary<string, Achievement>.ValueCollection.Enumerator enumerator = this._achievements.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Achievement achievement = enumerator.Current;
				if (achievement.IsCompleted)
				{
					result++;
				}
			}
		}
		return result;
	}

}
