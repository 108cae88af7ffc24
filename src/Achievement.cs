using System;
using System.Collections;

/// <summary>
/// An achievement: completes once the player's general stat reaches the config's target, then can
/// be claimed once. It sorts claimable first, then unclaimed, then by config index.
/// </summary>
public class Achievement : IComparable
{
	public Achievement(AchievementConfig config, bool isCompleted, bool isClaimed)
	{
		Config = config;
		IsCompleted = isCompleted;
		IsClaimed = isClaimed;
	}

	public AchievementConfig Config { get; private set; }

	/// <summary>
	/// Grouped achievements (a non-empty GroupId) are shown one at a time per group.
	/// </summary>
	public bool IsGrouped
	{
		get { return !string.IsNullOrEmpty(Config.GroupId); }
	}

	public bool IsCompleted { get; private set; }

	public bool IsClaimed { get; private set; }

	public void RegisterEvents()
	{
		GameEvents.InventoryChangedEvent += OnInventoryChanged;
	}

	public void UnregisterEvents()
	{
		GameEvents.InventoryChangedEvent -= OnInventoryChanged;
	}

	private void OnInventoryChanged(Inventory inventory, int delta, EventContext context)
	{
		CheckCompletion();
	}

	/// <summary>
	/// Completes the achievement, once, when the player's stat has reached the target.
	/// </summary>
	public void CheckCompletion()
	{
		if (!IsCompleted && Player.Current.Stats.GetGeneralStat(Config.Stat) >= Config.Target)
		{
			IsCompleted = true;
			GameEvents.OnAchievementCompleted(this);
		}
	}

	public void Claim()
	{
		if (IsCompleted && !IsClaimed)
		{
			IsClaimed = true;
			GameEvents.OnAchievementClaimed(this);
		}
	}

	public LocalizedText GetName()
	{
		return new LocalizedText("txt_" + Config.AchievementId + "Title");
	}

	public LocalizedText GetDescription()
	{
		return new LocalizedText("txt_" + Config.AchievementId + "Descr", Config.Target);
	}

	public Hashtable ToJsonData()
	{
		return new Hashtable
		{
			{ "Id", Config.AchievementId },
			{ "IsCompleted", IsCompleted },
			{ "IsClaimed", IsClaimed }
		};
	}

	public int CompareTo(object obj)
	{
		Achievement other = obj as Achievement;
		bool claimable = IsCompleted && !IsClaimed;
		bool otherClaimable = other.IsCompleted && !other.IsClaimed;
		int comparison = otherClaimable.CompareTo(claimable);
		if (comparison == 0)
		{
			comparison = IsClaimed.CompareTo(other.IsClaimed);
			if (comparison == 0)
			{
				comparison = Config.Index.CompareTo(other.Config.Index);
			}
		}
		return comparison;
	}
}
