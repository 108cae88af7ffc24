using TMPro;
using UnityEngine;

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

	public void SetTextId(string key)
	{
		SetText(new LocalizedText(key));
	}

	public void SetText(LocalizedText text)
	{
		GetComponent<TextMeshProUGUI>().text = text.ToString();
	}
}
