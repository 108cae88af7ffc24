/*
 * Static data for one gear item: its type, rarity, limits, attributes, prices, upgrade settings
 * and fixed powers. Helpers build its resource paths, store ids and localized title, flavor and
 * description texts. Localization keys are derived from Id, Type and Rarity. A missing key is only
 * logged, and the text is built anyway. Type-based rules decide whether it is consumable,
 * upgradable or a customization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public struct GearConfig {
	
	/// <summary>
	/// The sentinel is recognized only by its Id. IsValid compares Id against it.
	/// </summary>
	public static GearConfig Invalid = new GearConfig() { Id = "invalid" };
	
	public string		Id;
	public int			Index;
	public GearType		Type;
	public Rarity		Rarity;
	public int			RequiredLevel;
	public bool			Unbreakable;
	public bool 		Repairable;
	public int			Durability;
	public int			MaxQuantity;
	/// <summary>
	/// Keyed by the FisherAttribute cast to int. It is null in a default-constructed config.
	/// </summary>
	public Dictionary<int, float> Attributes;
	public Price		Price;
	public FoodType		FoodType;
	public string		LocationId;
	public string		WorldId;
	public int			UpgradeCount;
	public Price		UpgradePrice;
	public float		UpgradeValue;
	public List<GearPowerFactoryData> FixPowers;
	
	public string GetIconSpritePath() {
		// An Id of abc gives Gear/abcIcon. GetPrefabPath appends Prefab to the bare Id in the same
		// way.
		return "Gear/" + Id + "Icon";
	}
	
	public GameObject GetVisual() {
		// The nothing fail mode lets this method log the missing sprite itself before falling back
		// to the default image.
		GameObject visual = ImageHelper.CreateImage (GetIconSpritePath (), ImageHelper.FailMode.nothing);
		if (visual == null) {
			Debug.LogWarning (string.Format ("Could not find sprite {0} for gear {1}", GetIconSpritePath (), Id));
			visual = ImageHelper.CreateDefaultImage ();
		}
		return visual;
	}
	
	public string GetPrefabPath() {
		return Id + "Prefab";
	}
	
	/*	=============================================================================
		PART II : Localization helpers
	 	=============================================================================	*/
	
	private string GetTitleStringId() {
		return "txt_" + Id;
	}

	// Get the gear title
	public LocalizedText GetTitle() {
		string locId = GetTitleStringId();
		// A missing title key is only logged, and the text below is still built with that key.
		if (!LocalizationManager.HasKey(locId)) {
			Debug.LogWarning(string.Format("Title missing for gear {0} : {1}", Id, locId));
		}
		
		LocalizedText world = new LocalizedText();
		
		// The world sprite is added only for a world id whose config is valid. Otherwise the world
		// part stays empty.
		if (!string.IsNullOrEmpty(WorldId)) {
			WorldConfig wc = Databases.WorldDB.GetWorldConfig(WorldId);
			if (wc.IsValid()) {
				world.Add(wc.GetTMProSprite());
			}
		}
		
		
		return new LocalizedText("txt_gearWithWorldTitle", world, new LocalizedText(locId));
	}
	
	private string GetFlavorStringId() {
		return "txt_" + Id + "FlavorText";
	}
	
	private string GetTypeFlavorStringId() {
		return "txt_" + Type.ToString() + Rarity.ToString() + "FlavorText";
	}

	// Get the flavor text, or if missing, default to the Type_Rarity general flavor text
	public LocalizedText GetFlavorText() {
		// Tries the gear's own flavor key first, then the type and rarity key. GearType.rod with a
		// rarity named X gives txt_rodXFlavorText. If both are missing, it logs and keeps the
		// second key.
		string locId = GetFlavorStringId();
		if (!LocalizationManager.HasKey(locId)) {
			locId = GetTypeFlavorStringId();
			if (!LocalizationManager.HasKey(locId)) {
				Debug.LogWarning(string.Format("Flavor text missing for gear type {0} rarity {1} : {2}", Type, Rarity, locId));
			}
		}
		
		LocalizedText world = new LocalizedText();
		
		if (!string.IsNullOrEmpty(WorldId)) {
			world.Add(Databases.WorldDB.GetWorldConfig(WorldId).GetTitle());
		}
		
		return new LocalizedText(locId, world);
	}
	
	// Get the full description
	public LocalizedText GetDescription() {
		LocalizedText description = new LocalizedText();
		description.Separator = "\n";
		
		description.Add (GetFlavorText ());
		description.Add (GetAttributesDescription());
		// A required level of 1 or less adds no line.
		if (RequiredLevel > 1) {
			description.Add (GetRequiredLevelDescription());
		}
		return description; 
	}
	
	// Get description for a required level
	public LocalizedText GetRequiredLevelDescription() {
		return new LocalizedText("txt_gearRequiredLevel", RequiredLevel);
	}
	
	// Get description for unrepairable gear
	public LocalizedText GetUnrepairableDescription() {
		LocalizedText description = new LocalizedText();
		// Only non-repairable gear that is not consumable gets the unrepairable line. Otherwise
		// the text is empty.
		if(!Repairable && !IsConsumable()) {
			description.Add(new LocalizedText("txt_gearUnrepairable", InlineSpriteHelper.GetTMProSprite("Unrepairable")));
		}
		return description;
	}
	
	// Get a description of all attributes of this gear, using the base values
	public LocalizedText GetAttributesDescription() {
		LocalizedText description = new LocalizedText();
		description.Separator = "\n";
		// With Attributes unset, a warning is logged and empty text is returned.
		if (Attributes != null) {
			foreach (FisherAttribute attr in Enum.GetValues(typeof(FisherAttribute)))  {
				if( Attributes.ContainsKey( (int)attr ) )
				{
					description.Add(attr.GetDescription(Attributes[(int)attr]));
				}
			}
		} else {
			Debug.LogWarning("Unable to get gear description. Attributes not initialized.");
		}
		
		return description;
	}
	
	// Get the main attribute of a gear, when relevant
	public FisherAttribute GetMainFisherAttribute() {
		return Type.GetMainFisherAttribute();
	}
	
	public float GetMainFisherAttributeValue() {
		float value = 0;
		// An attribute the config lacks leaves value at 0.
		Attributes.TryGetValue((int)GetMainFisherAttribute(), out value);
		return value;
	}
	
	public LocalizedText GetRequiredLevelMessage() {
		return new LocalizedText("txt_gearRequiredLevelWarning", RequiredLevel);
	}
	
	/*	=============================================================================
		PART III : Gear type helpers
	 	=============================================================================	*/
	public bool IsConsumable() {
		// Only bait is consumable. Its charge is a stack count capped by MaxQuantity instead of a
		// durability.
		return Type == GearType.bait;
	}
	
	// Wether that type of item can be upgraded
	public bool IsUpgradable() {
		// Rods are upgradable only when the config allows upgrades. Other types follow the type
		// rule alone.
		if (Type == GearType.rod) {
			return UpgradeCount > 0;
		}
		return Type.IsUpgradable();
	}
	
	// Wether that type of item counts as a "customization" on the change page
	public bool IsCustomization() {
		return Type == GearType.character || Type == GearType.hat || Type == GearType.boat;
	}
	
	public bool IsValid() {
		return Id != Invalid.Id;
	}
	
	public string GetRewardId() {
		return "reward" + StringUtil.UppercaseFirst(Id);
	}

	public string GetProductId() {
		return "product" + StringUtil.UppercaseFirst(Id);
	}
}
