public static class GearTypeExtensions {
	
	// Gets the localization ID of the gear type's description
	public static string GetDescription(this GearType type) {
		// The type name has its first letter uppercased, for example rod gives "txt_gearTypeRod".
		return "txt_gearType" + StringUtil.UppercaseFirst(type.ToString());
	}
	
	// Gets the localized text explaining pretty well the issue when no gear of this type is usable
	public static LocalizedText GetDepletedWarningDescription(this GearType type) {
		// Rod and reel have their own warning text; every other type uses the shared text filled
		// in with the type's description.
		if (type == GearType.rod || type == GearType.reel) {
			return new LocalizedText("txt_gearWarning" + StringUtil.UppercaseFirst(type.ToString()));
		}
		return new LocalizedText("txt_gearWarning", new LocalizedText(type.GetDescription()));
	}
	
	public static LocalizedText GetInvalidWarningDescription(this GearType type) {
		return new LocalizedText("txt_gearInvalid", new LocalizedText(type.GetDescription()));
	}
	
	// Gets the fisher attribute corresponding to the gear type, when there is such a correspondance.
	public static FisherAttribute GetMainFisherAttribute(this GearType type) {
		// Only these four types map to an attribute; every other type gives
		// FisherAttribute.Invalid.
		switch (type) {
			case GearType.rod: return FisherAttribute.LineTensionMax;
			case GearType.reel: return FisherAttribute.ReelSpeed;
			case GearType.line: return FisherAttribute.LineLength;
			case GearType.gloves: return FisherAttribute.CastDistance;
		}
		return FisherAttribute.Invalid;
	}
	
	// Wether a gear type is upgradable or not
	public static bool IsUpgradable(this GearType type) {
		return type == GearType.rod || type == GearType.line || type == GearType.reel || type == GearType.gloves;
	}
}
