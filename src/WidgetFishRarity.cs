using TMPro;
using UnityEngine;

/// <summary>
/// Shows a rarity as its inline sprite on its TextMeshProUGUI.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class WidgetFishRarity : MonoBehaviour
{
	public void Setup(Rarity rarity)
	{
		GetComponent<TextMeshProUGUI>().text = rarity.GetTMProSprite();
	}
}
