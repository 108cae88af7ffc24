/*
 * A reward that reports its id, count, level requirement, price and usability per world, and
 * supplies localized text plus several GameObject views for display.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IReward
{
	/// <summary>
	/// Redeem returns a List&lt;IReward&gt;, so redeeming one reward can yield further rewards,
	/// just as GetPotentialRewards returns a list.
	/// </summary>
	List<IReward> Redeem();

	string GetId();

	int GetCount();

	bool IsFull();

	bool CanUse();

	bool IsUserReward();

	bool IsUsableInWorld(string worldId);

	int GetLevelRequired();

	LocalizedText GetWarningMessage();

	LocalizedText GetTitle();

	LocalizedText GetSubTitle();

	LocalizedText GetDescription();

	LocalizedText GetCaption();

	LocalizedText GetActionCaption();

	string GetIcon();

	GameObject GetCompactDescription();

	GameObject GetDarkCompactDescription();

	GameObject GetCompactView();

	GameObject GetDarkCompactView();

	GameObject GetExtendedView();

	GameObject GetPreviewView();

	GameObject GetVisual();

	bool HasAction();

	void DoAction();

	Price GetPrice();

	List<IReward> GetPotentialRewards();
}
