/*
 * Treats a list of rewards as one reward by asking each member and combining the answers. Lists
 * such as potential rewards are concatenated in member order, texts go through Join, views go
 * through Group, and the required level is the highest member level. Yes/no answers mix any-member
 * and every-member rules, so an empty list answers them differently.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Several rewards given together. Redeeming redeems each and returns everything they gave.
/// </summary>
public class ListReward : IReward
{
	/// <summary>
	/// Held by reference as passed in; changes the caller makes to the list show up in every later
	/// call.
	/// </summary>
	private List<IReward> _rewards;

	public ListReward(List<IReward> rewards)
	{
		_rewards = rewards;
	}

	public List<IReward> Redeem()
	{
		List<IReward> given = new List<IReward>();
		foreach (IReward reward in _rewards)
		{
			// Concatenates what each member returns; a member that is itself a ListReward
			// contributes its own members' results, not itself.
			given.AddRange(reward.Redeem());
		}
		return given;
	}

	/// <summary>
	/// The ids of the rewards, comma separated.
	/// </summary>
	public string GetId()
	{
		return string.Join(",", _rewards.ConvertAll((IReward r) => r.GetId()));
	}

	public int GetCount()
	{
		return _rewards.Count;
	}

	public bool IsFull()
	{
		// IsFull needs just one full member while CanUse needs every member usable; an empty list
		// gives false here and true from CanUse and IsUsableInWorld.
		return _rewards.Exists((IReward r) => r.IsFull());
	}

	public bool CanUse()
	{
		return _rewards.TrueForAll((IReward r) => r.CanUse());
	}

	public bool IsUserReward()
	{
		return _rewards.Exists((IReward r) => r.IsUserReward());
	}

	public bool IsUsableInWorld(string worldId)
	{
		return _rewards.TrueForAll((IReward r) => r.IsUsableInWorld(worldId));
	}

	public int GetLevelRequired()
	{
		// Starts at 0, so an empty list needs no level; members needing 3 and 7 give 7.
		int level = 0;
		foreach (IReward reward in _rewards)
		{
			level = Mathf.Max(level, reward.GetLevelRequired());
		}
		return level;
	}

	public LocalizedText GetWarningMessage()
	{
		return Join((IReward r) => r.GetWarningMessage());
	}

	public LocalizedText GetTitle()
	{
		return Join((IReward r) => r.GetTitle());
	}

	public LocalizedText GetSubTitle()
	{
		return Join((IReward r) => r.GetSubTitle());
	}

	public LocalizedText GetDescription()
	{
		return Join((IReward r) => r.GetDescription());
	}

	public LocalizedText GetCaption()
	{
		return Join((IReward r) => r.GetCaption());
	}

	public LocalizedText GetActionCaption()
	{
		return Join((IReward r) => r.GetActionCaption());
	}

	/// <summary>
	/// The first reward's icon, or empty for an empty list.
	/// </summary>
	public string GetIcon()
	{
		return _rewards.Count > 0 ? _rewards[0].GetIcon() : string.Empty;
	}

	public GameObject GetCompactDescription()
	{
		return Group((IReward r) => r.GetCompactDescription());
	}

	public GameObject GetDarkCompactDescription()
	{
		return Group((IReward r) => r.GetDarkCompactDescription());
	}

	public GameObject GetCompactView()
	{
		return Group((IReward r) => r.GetCompactView());
	}

	public GameObject GetDarkCompactView()
	{
		return Group((IReward r) => r.GetDarkCompactView());
	}

	public GameObject GetExtendedView()
	{
		return Group((IReward r) => r.GetExtendedView());
	}

	public GameObject GetPreviewView()
	{
		return Group((IReward r) => r.GetPreviewView());
	}

	public GameObject GetVisual()
	{
		return Group((IReward r) => r.GetVisual());
	}

	public bool HasAction()
	{
		// The list offers no action of its own, even when its members do.
		return false;
	}

	public void DoAction()
	{
		Debug.LogWarning("No action for this reward");
	}

	/// <summary>
	/// The rewards may be in several loots, so the list has no single price.
	/// </summary>
	public Price GetPrice()
	{
		return null;
	}

	public List<IReward> GetPotentialRewards()
	{
		List<IReward> potential = new List<IReward>();
		foreach (IReward reward in _rewards)
		{
			potential.AddRange(reward.GetPotentialRewards());
		}
		return potential;
	}

	/// <summary>
	/// Each reward's text, one per line.
	/// </summary>
	private LocalizedText Join(System.Func<IReward, LocalizedText> text)
	{
		LocalizedText joined = new LocalizedText();
		joined.Separator = "\n";
		foreach (IReward reward in _rewards)
		{
			joined.Add(text(reward));
		}
		return joined;
	}

	/// <summary>
	/// Each reward's view, as children of one object.
	/// </summary>
	private GameObject Group(System.Func<IReward, GameObject> view)
	{
		// Always returns a new object, even with no members or when every view is null.
		GameObject group = new GameObject("ListReward");
		foreach (IReward reward in _rewards)
		{
			GameObject child = view(reward);
			if (child != null)
			{
				// Passing false keeps each child's local position, scale and rotation instead of
				// preserving its world placement.
				child.transform.SetParent(group.transform, false);
			}
		}
		return group;
	}
}
