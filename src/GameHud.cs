using UnityEngine;

/// <summary>
/// The gameplay HUD; it shows the title of the location's world.
/// </summary>
public class GameHud : MonoBehaviour
{
	public void Setup(LocationConfig lc)
	{
		WidgetLocalizedText.Create(transform, "WorldTitle").SetText(Databases.WorldDB.GetWorldConfig(lc.WorldId).GetTitle());
	}
}
