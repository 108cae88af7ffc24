using UnityEngine;

/// <summary>
/// The icon of one piece of loot flying on screen.
/// </summary>
public class LootItemVisual : MonoBehaviour
{
	public static LootItemVisual Create(string lootId)
	{
		GameObject go = ImageHelper.CreateImage(lootId, ImageHelper.FailMode.useDefault);
		go.name = "LootItemVisual " + lootId;
		return go.AddComponent<LootItemVisual>();
	}
}
