/*
 * Extension methods that turn a FoodType value into display pieces built from its enum name: an
 * inline sprite tag, an icon object and localized name text.
 */
using UnityEngine;

public static class FoodTypeExtensions
{
	public static string GetTMProSprite(this FoodType type)
	{
		// The invalid value gets an empty string; every other value passes its enum name as the
		// sprite key.
		return type != FoodType.invalid ? InlineSpriteHelper.GetTMProSprite(type.ToString()) : string.Empty;
	}

	public static GameObject GetIcon(this FoodType type)
	{
		// The name's first letter is upper-cased, so a value named abc would load iconFoodTypeAbc.
		return ImageHelper.CreateImage("iconFoodType" + StringUtil.UppercaseFirst(type.ToString()), ImageHelper.FailMode.useDefault);
	}

	public static LocalizedText GetName(this FoodType type)
	{
		return new LocalizedText("txt_foodType" + StringUtil.UppercaseFirst(type.ToString()));
	}

	/// <summary>
	/// Both description getters return empty text for every type.
	/// </summary>
	public static LocalizedText GetCompactDescription(this FoodType type)
	{
		return LocalizedText.Empty;
	}

	public static LocalizedText GetDescription(this FoodType type)
	{
		return LocalizedText.Empty;
	}
}
