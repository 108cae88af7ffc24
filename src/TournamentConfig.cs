/*
 * Describes one tournament as loaded from configuration: its mode, schedule, entry price and
 * ranked reward tiers. Tier lookups turn a leaderboard position into a tier by summing each tier's
 * player count in list order, and GetScheduledEvent turns the stored dates, duration and repeat
 * into a schedule instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public struct TournamentConfig
{
	
	/// <summary>
	/// Returned for unknown ids; IsValid compares Id against this Id, so any config carrying that
	/// Id counts as invalid.
	/// </summary>
	public static TournamentConfig Invalid = new TournamentConfig{ Id = "invalid" };
	
	public string Id;
	public string ModeId;
	public string RewardPrefix;
	public bool UseModeIcon;
	public DateTime StartDate;
	public DateTime EndDate;
	public int Index;
	public int Duration;
	public int Repeat;
	public string PriceLootId;
	public int PriceAmount;
	public int MaxRewardedPlayers;
	public int MinimumRequirement;
	public bool IsFishingCrewRequired;
	public bool HasPopup;

	public List<TournamentTier> Tiers;
	
	public string GetTitleStringId()
	{
		return "txt_" + Id;
	}
	
	public string GetDescriptionStringId()
	{
		return "txt_" + Id + "Desc";
	}
	
	/// <summary>
	/// Falls back to the mode's description only when the localization key is missing and the
	/// config is valid; otherwise the key is returned even if it has no text.
	/// </summary>
	public LocalizedText GetDescription()
	{
		string descriptionId = GetDescriptionStringId();

		if (!LocalizationManager.HasKey(descriptionId))
		{
			Mode mode = GetMode();
			if (mode != null)
			{
				return mode.GetDescription();
			}
		}
		
		return new LocalizedText(descriptionId);
	}

	public GameObject GetIcon()
	{
		return ImageHelper.CreateImageFromUrl("https://storage.googleapis.com/static.fishing.example/tournament/" + Id + ".png", null);
	}

	public Price GetPrice()
	{
		return new Price(PriceLootId, PriceAmount);
	}

	/// <summary>
	/// Example: if the tiers hold 10 and 40 players, position 25 is above 10 but within 50, so the
	/// second tier is returned; position 60 passes every tier and yields TournamentTier.Invalid.
	/// </summary>
	public TournamentTier GetTier(long nbTotal, int position)
	{
		int totalPosition = 0;
		foreach (TournamentTier tier in Tiers)
		{
			totalPosition += tier.GetPlayerNumber(nbTotal);

			if (position <= totalPosition)
			{
				return tier;
			}
		}

		return TournamentTier.Invalid;
	}
	
	public int GetTierMinPosition(long nbPlayers, TournamentTier tier)
	{
		int minPosition = 1;
		foreach (TournamentTier t in Tiers)
		{
			// Relies on Tiers being in ascending Tier order, as TournamentDatabase builds them.
			if (t.Tier >= tier.Tier) break;
			minPosition += t.GetPlayerNumber(nbPlayers);
		}
		return minPosition;
	}

	public int GetTierMaxPosition(long nbPlayers, TournamentTier tier)
	{
		// The last tier always ends at nbPlayers, whatever its own player count is.
		if (tier.IsLastTier)
		{
			return Convert.ToInt32(nbPlayers);
		}
		return GetTierMinPosition(nbPlayers, tier) + tier.GetPlayerNumber(nbPlayers) - 1;
	}

	private Mode GetMode()
	{
		return IsValid() ? TournamentFactory.Create(this).Mode : null;
	}

	public ScheduledEvent GetScheduledEvent(bool forceNext = false)
	{
		ScheduledEvent scheduledEvent = ScheduledEventHelper.GetScheduledEvent(
			StartDate, 
			EndDate, 
			Duration, 
			Repeat,
			forceNext);

		if (scheduledEvent == null)
		{
			Debug.Log(string.Format("Unbiased Time is invalid. Unable to obtain schedule for tournament {0}", Id));
		}

		return scheduledEvent;
	}
	
	public bool IsValid()
	{
		return Id != Invalid.Id;
	}
}
