/*
 * Builds the rarity icon for missions: it loads a prefab from Resources under the type's own name,
 * instantiates it, and passes the rarity to its widget when one is assigned.
 */
using UnityEngine;
using TMPro;

public class MissionCatchFishRarityIcon : MonoBehaviour
{
	[SerializeField]
	private WidgetFishRarity _rarity;

	public static MissionCatchFishRarityIcon Create(Rarity rarity)
	{
		// The Resources path is the type name, so the prefab must be stored under that name.
		GameObject go = Instantiate(Resources.Load(typeof(MissionCatchFishRarityIcon).ToString())) as GameObject;
		return go.GetComponent<MissionCatchFishRarityIcon>().Setup(rarity);
	}

	private MissionCatchFishRarityIcon Setup(Rarity rarity)
	{
		if (_rarity != null)
		{
			_rarity.Setup(rarity);
		}
		return this;
	}
}
