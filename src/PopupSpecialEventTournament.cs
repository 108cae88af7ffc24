using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Announces a special tournament, with texts named after its id (e.g. txt_popupTournamentXTitle
/// for tournamentX). Checking in closes it and calls back.
/// </summary>
public class PopupSpecialEventTournament : Popup
{
	private Action _onCheckIn;

	public static PopupSpecialEventTournament Create(string tournamentId, Action onCheckIn)
	{
		PopupSpecialEventTournament popup = new GameObject("PopupSpecialEventTournament").AddComponent<PopupSpecialEventTournament>();
		popup._onCheckIn = onCheckIn;
		string prefix = "txt_popup" + StringUtil.UppercaseFirst(tournamentId);
		WidgetLocalizedText.Create(popup.transform, "Title").SetTextId(prefix + "Title");
		WidgetLocalizedText.Create(popup.transform, "Message").SetTextId(prefix + "Message");
		WidgetLocalizedText.CreateButton<Button>(popup.transform, "CheckIn", "txt_popupCheckIn", popup.CheckIn);
		return popup;
	}

	/// <summary>
	/// Button method.
	/// </summary>
	public void CheckIn()
	{
		AutoSingleton<PopupManager>.Instance.Pop();
		_onCheckIn();
	}
}
