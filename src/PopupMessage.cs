using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with a title and one button; the button calls back (closing the popup is the
/// callback's to do).
/// </summary>
public class PopupMessage : Popup
{
	private Action _onSuccess;

	public static PopupMessage Create(string titleKey, LocalizedText text, string buttonKey, Action onSuccess)
	{
		PopupMessage popup = new GameObject("PopupMessage").AddComponent<PopupMessage>();
		popup._onSuccess = onSuccess;
		WidgetLocalizedText.Create(popup.transform, "Title").SetTextId(titleKey);
		WidgetLocalizedText.Create(popup.transform, "Text").SetText(text);
		WidgetLocalizedText.CreateButton<Button>(popup.transform, "Button", buttonKey, popup.OnButtonPressed);
		return popup;
	}

	/// <summary>
	/// Button method.
	/// </summary>
	public void OnButtonPressed()
	{
		_onSuccess();
	}
}
