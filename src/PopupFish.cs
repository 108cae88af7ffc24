using UnityEngine;

/// <summary>
/// The details of a fish: its card with rarity, and its rating when it is one the player caught.
/// </summary>
public class PopupFish : Popup
{
	public static PopupFish Create(FishProfile profile)
	{
		return Create(profile.Config, profile.GetRating());
	}

	public static PopupFish Create(FishConfig config)
	{
		return Create(config, Rating.None);
	}

	private static PopupFish Create(FishConfig config, Rating rating)
	{
		PopupFish popup = new GameObject("PopupFish").AddComponent<PopupFish>();
		WidgetFish widget = WidgetFish.Create(config, false);
		widget.SetupRarity(config.Rarity);
		widget.SetupRating(rating);
		widget.transform.SetParent(popup.transform, false);
		return popup;
	}
}
