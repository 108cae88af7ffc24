using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A text label that shows a localized text on its TextMeshProUGUI.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class WidgetLocalizedText : MonoBehaviour
{
	/// <summary>
	/// A new label object named name under parent.
	/// </summary>
	public static WidgetLocalizedText Create(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<WidgetLocalizedText>();
	}

	/// <summary>
	/// A new label named name under parent, with the text of key, that is a button calling onClick.
	/// </summary>
	public static T CreateButton<T>(Transform parent, string name, string key, UnityAction onClick) where T : Button
	{
		WidgetLocalizedText label = Create(parent, name);
		label.SetTextId(key);
		T button = label.gameObject.AddComponent<T>();
		button.onClick.AddListener(onClick);
		return button;
	}

	public void SetTextId(string key)
	{
		SetText(new LocalizedText(key));
	}

	public void SetText(LocalizedText text)
	{
		GetComponent<TextMeshProUGUI>().text = text.ToString();
	}
}
