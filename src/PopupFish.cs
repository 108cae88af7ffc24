using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The details of a fish: its card with rarity, and its rating when it is one the player caught.
/// A fish just caught also gets its three choices: sell it, keep it in the aquarium or give it to
/// the museum of its world.
/// </summary>
public class PopupFish : Popup
{
	private FishProfile _profile;
	private string _worldId;

	public static PopupFish Create(FishProfile profile)
	{
		return Create(profile.Config, profile.GetRating());
	}

	public static PopupFish Create(FishConfig config)
	{
		return Create(config, Rating.None);
	}

	/// <summary>
	/// A caught fish with a button per choice; each choice closes the popup.
	/// </summary>
	public static PopupFish Create(FishProfile profile, string worldId)
	{
		PopupFish popup = Create(profile);
		popup._profile = profile;
		popup._worldId = worldId;
		popup.AddChoice("Sell", "txt_fishSell", popup.Sell);
		popup.AddChoice("Aquarium", "txt_fishAquarium", popup.AddToAquarium);
		popup.AddChoice("Museum", "txt_fishMuseum", popup.SendToMuseum);
		return popup;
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

	/// <summary>
	/// The choices are shown over the play area, so a tap on one does not reach the fisher.
	/// </summary>
	private void AddChoice(string name, string textKey, UnityAction onChoice)
	{
		WidgetLocalizedText.CreateButton<InputBlockingButton>(transform, name, textKey, onChoice).onClick.AddListener(Close);
	}

	private void Sell()
	{
		Pay(_profile.GetSellingPrice(), EventContextAction.fishSold);
		GameEvents.OnFishSold(_profile);
	}

	private void AddToAquarium()
	{
		AquariumProfile aquarium = Player.Current.Aquarium.GetAquarium();
		aquarium.Fish.Add(_profile);
		GameEvents.OnFishAddedToAquarium(_profile, aquarium);
	}

	private void SendToMuseum()
	{
		Player.Current.Museums.GetMuseum(_worldId).Fish.Add(_profile);
		Pay(_profile.GetMuseumSellingPrice(), EventContextAction.fishSentToMuseum);
		GameEvents.OnFishSentToMuseum(_profile);
	}

	/// <summary>
	/// The coin doubler cheat doubles the pay while it is on.
	/// </summary>
	private static void Pay(Inventory price, EventContextAction action)
	{
		int times = AutoSingleton<CheatsManager>.Instance.CoinDoubler.IsOn ? 2 : 1;
		Player.Current.Loot.AddLoot(price.LootId, price.Amount * times, new EventContextIncome(action));
	}
}
