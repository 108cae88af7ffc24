using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the player for a fishing crew name: it offers a name from FishingCrewNameDatabase and
/// another one on request; confirming sets the offered name as the player's crew name and closes.
/// </summary>
public class PopupFishingCrew : Popup
{
	private string _name;

	private WidgetLocalizedText _nameText;

	public static PopupFishingCrew Create()
	{
		PopupFishingCrew popup = new GameObject("PopupFishingCrew").AddComponent<PopupFishingCrew>();
		WidgetLocalizedText.Create(popup.transform, "Title").SetTextId("txt_popupFishingCrewTitle");
		popup._nameText = WidgetLocalizedText.Create(popup.transform, "CrewName");
		popup.OfferName();
		WidgetLocalizedText another = WidgetLocalizedText.Create(popup.transform, "Another");
		another.SetTextId("txt_popupFishingCrewAnother");
		another.gameObject.AddComponent<Button>().onClick.AddListener(popup.OfferName);
		WidgetLocalizedText confirm = WidgetLocalizedText.Create(popup.transform, "Confirm");
		confirm.SetTextId("txt_popupFishingCrewConfirm");
		confirm.gameObject.AddComponent<Button>().onClick.AddListener(popup.Confirm);
		return popup;
	}

	private void OfferName()
	{
		_name = Databases.FishingCrewNameDB.GetRandomFishingCrewName();
		_nameText.SetText(new LocalizedText("{0}", _name));
	}

	private void Confirm()
	{
		Player.Current.Tournaments.SetFishingCrewName(_name);
		Close();
	}
}
