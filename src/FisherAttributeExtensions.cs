using System.Globalization;

public static class FisherAttributeExtensions
{
	public static string GetTMProSprite(this FisherAttribute attribute)
	{
		return InlineSpriteHelper.GetTMProSprite("attribute" + attribute);
	}

	/// <summary>
	/// Icon, name and value, e.g. "Line tension: 12.5".
	/// </summary>
	public static LocalizedText GetDescription(this FisherAttribute attribute, float value)
	{
		return new LocalizedText("txt_fisherAttributeDescr", attribute.GetTMProSprite(), new LocalizedText(GetNameId(attribute)), attribute.GetValueString(value, false));
	}

	/// <summary>
	/// As GetDescription, with the difference to the equipped gear's value (current) and the
	/// value before powers (upgrade: the base attribute with its upgrade levels).
	/// </summary>
	public static LocalizedText GetDescription(this FisherAttribute attribute, float value, float current, float upgrade)
	{
		return new LocalizedText("txt_fisherAttributeCompareDescr", attribute.GetTMProSprite(), new LocalizedText(GetNameId(attribute)), attribute.GetValueString(value, false), attribute.GetValueString(value - current, true), attribute.GetValueString(upgrade, false));
	}

	/// <summary>
	/// The value with at most two decimals; signed puts "+" before positive values.
	/// </summary>
	public static string GetValueString(this FisherAttribute attribute, float value, bool signed)
	{
		string text = value.ToString("0.##", CultureInfo.InvariantCulture);
		return signed && value > 0 ? "+" + text : text;
	}

	private static string GetNameId(FisherAttribute attribute)
	{
		return "txt_fisherAttribute" + attribute;
	}
}
