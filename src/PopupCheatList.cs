using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// A cheat menu: a title and a list of items, each calling back when picked.
/// </summary>
public class PopupCheatList : Popup
{
	private List<Action> _actions = new List<Action>();

	public static PopupCheatList Create(string title)
	{
		PopupCheatList popup = new GameObject("PopupCheatList").AddComponent<PopupCheatList>();
		WidgetLocalizedText.Create(popup.transform, "Title").GetComponent<TextMeshProUGUI>().text = title;
		return popup;
	}

	public void AddItem(LocalizedText label, Action onSelect)
	{
		WidgetLocalizedText.Create(transform, "Item" + _actions.Count).SetText(label);
		_actions.Add(onSelect);
	}

	/// <summary>
	/// Button method of the item at that index.
	/// </summary>
	public void Select(int index)
	{
		_actions[index]();
	}
}
