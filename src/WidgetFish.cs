using TMPro;
using UnityEngine;

/// <summary>
/// A fish card: the fish's picture and name, with its rarity and rating once set up. A highlighted
/// card (a bounty's fish) shows a highlight frame.
/// </summary>
public class WidgetFish : MonoBehaviour
{
	private TextMeshProUGUI _rating;
	private WidgetFishRarity _rarity;

	public static WidgetFish Create(FishConfig config, bool highlight)
	{
		GameObject go = new GameObject("WidgetFish");
		return go.AddComponent<WidgetFish>().Setup(config, highlight);
	}

	private WidgetFish Setup(FishConfig config, bool highlight)
	{
		GameObject frame = ImageHelper.CreateDefaultImage();
		frame.name = "Highlight";
		frame.transform.SetParent(transform, false);
		frame.SetActive(highlight);

		ImageHelper.CreateDefaultImage().transform.SetParent(transform, false);
		WidgetLocalizedText.Create(transform, "Name").SetTextId(config.GetName());
		_rating = WidgetLocalizedText.Create(transform, "Rating").GetComponent<TextMeshProUGUI>();

		GameObject rarity = new GameObject("Rarity");
		rarity.transform.SetParent(transform, false);
		_rarity = rarity.AddComponent<WidgetFishRarity>();
		return this;
	}

	public void SetupRating(Rating rating)
	{
		_rating.text = rating != Rating.None ? rating.GetTMProSprite() : string.Empty;
	}

	public void SetupRarity(Rarity rarity)
	{
		_rarity.Setup(rarity);
	}
}
