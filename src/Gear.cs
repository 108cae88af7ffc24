/*
 * A piece of owned fishing gear. It holds its config, a charge (stack size or durability), an
 * upgrade level, and two lists of powers. Charge setters clamp to the config's limits, and
 * Consume, Refund and Repair all go through them. Attribute values start from the config value
 * plus upgrades and then run through every power. Prices for repair, sale and refill are derived
 * from the config price. Only extra powers, charge and upgrade level are saved to JSON. Fixed
 * powers come from the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class Gear : IComparable {
	
	/// <summary>
	/// Fixed powers come from the constructor and are not written by ToJsonData. Extra powers are
	/// added later and are the only ones saved.
	/// </summary>
	private List<GearPower> _fixPowers;
	private List<GearPower> _extraPowers;
	/// <summary>
	/// Both values are kept in ScrambledInt and read through the Charge and UpgradeLevel
	/// properties.
	/// </summary>
	private ScrambledInt _charge = new ScrambledInt(0);
	private ScrambledInt _upgradeLevel = new ScrambledInt(0);

	private Gear () {
		Charge = 0;
		_fixPowers = new List<GearPower> ();
		_extraPowers = new List<GearPower> ();
	}
	
	public Gear (GearConfig config, List<GearPower> fixPowers, string uid) {
		Config = config;
		UID = uid;
		
		// New gear starts full: consumables with their MaxQuantity and other gear with their
		// Durability.
		Charge = config.IsConsumable() ? config.MaxQuantity : config.Durability;
		
		_fixPowers = fixPowers;
		_extraPowers = new List<GearPower>();
	}
	
	public Gear (GearConfig config, List<GearPower> fixPowers, string uid, int amount) {
		Config = config;
		UID = uid;
		
		// The given amount still passes through the Charge setter and is clamped to the config
		// limits.
		Charge = amount;

		_fixPowers = fixPowers;
		_extraPowers = new List<GearPower>();
	}
	
	public GearConfig Config {
		get; private set;
	}
	
	public Rarity Rarity {
		get { return Config.Rarity; }
	}
	
	public GearType Type {
		get { return Config.Type; }
	}

	public bool IsRepairable {
		get { return Config.Repairable; }
	}

	public string GearId {
		get { return Config.Id; }
	}

	public UnityEngine.GameObject Instantiate() {
		UnityEngine.GameObject prefab = UnityEngine.Resources.Load<UnityEngine.GameObject>(Config.GetPrefabPath());
		if (prefab != null) {
			return UnityEngine.Object.Instantiate<UnityEngine.GameObject>(prefab);
		}
		return null;
	}
	
	public int Charge {
		// Unbreakable gear always reports 1, so IsUsable stays true and Consume keeps succeeding
		// while the stored value changes underneath.
		get { return Config.Unbreakable ? 1 : _charge.Value; }
		set {
			if (Config.IsConsumable()) {
				// Clamped to the range 0 to the limit. For example, with Durability 10, setting 15
				// stores 10 and setting -2 stores 0.
				_charge.Value = UnityEngine.Mathf.Clamp (value, 0, Config.MaxQuantity);
			} else {
				_charge.Value = UnityEngine.Mathf.Clamp (value, 0, Config.Durability);
			}
		}
	}

	public string UID {
		get; private set;
	}
	
	public int UpgradeLevel {
		get { return _upgradeLevel.Value; }
		private set { _upgradeLevel.Value = value; }
	}

	public void AddGearPower(GearPower power) {
		_extraPowers.Add(power);
	}
	
	public void Upgrade(Price price) {
		// No-op at the maximum level. The event fires only on a real increment, and the price is
		// only passed to the event.
		if (UpgradeLevel < Config.UpgradeCount) {
			UpgradeLevel++;
			GameEvents.OnGearUpgraded (this, price);
		}
	}
	
	public static Gear FromJsonData(Hashtable data) {
		string gearId = JsonUtil.ExtractString(data, "Id");
		string gearUid = JsonUtil.ExtractString(data, "UID");
		// When Capacity is missing, int.MaxValue is passed on to GearFactory.CreateGear.
		int gearCharge = JsonUtil.ExtractInt(data, "Capacity", int.MaxValue);
		int gearUpgradeLevel = JsonUtil.ExtractInt(data, "UpgradeLevel", 0, false);
		
		Gear newGear = GearFactory.CreateGear (gearId, gearCharge, gearUid);
		if (newGear != null) {
			newGear.UpgradeLevel = gearUpgradeLevel;
			ArrayList powers = JsonUtil.ExtractArrayList(data, "Powers", new ArrayList());
			foreach (Hashtable pdata in powers) {
				GearPower power = GearPower.FromJsonData(gearId, pdata);
				if (power != null) {
					// Powers saved on bait are dropped with a warning instead of being attached.
					if (newGear.Type != GearType.bait) {
						newGear.AddGearPower(power);
					} else {
						UnityEngine.Debug.LogWarning("GearPower on GearType.bait is not supported anymore");
					}
				}
			}
		}
		return newGear;
	}
	
	public Hashtable ToJsonData() {
		Hashtable data = new Hashtable();
		data["Id"] = GearId;
		data["UID"] = UID;
		// Charge is written under the Capacity key, the same key FromJsonData reads.
		data["Capacity"] = Charge;
		data["UpgradeLevel"] = UpgradeLevel;
		
		ArrayList powerData = new ArrayList();
		foreach (GearPower p in _extraPowers) {
			powerData.Add(p.ToJsonData());
		}
		data["Powers"] = powerData;
		
		return data;
	}
	
	/*	=============================================================================
		PART II : Gear behavior
	 	=============================================================================	*/
	
	// Wether it has been upgraded up to the max possible level
	public bool IsFullyUpgraded() {
		return UpgradeLevel >= Config.UpgradeCount;
	}
	
	// Base attribute of the gear. Excluding powers. Used for upgrade and UI purpose only
	public float GetBaseAttribute(FisherAttribute fa) {
		float attributeValue = 0;
		if (Config.Attributes.TryGetValue((int)fa, out attributeValue)) {
			// The base value is the config value plus UpgradeLevel times UpgradeValue. For
			// example, 5 plus 2 times 1.5 gives 8. An attribute missing from the config gives 0
			// even after upgrades.
			return attributeValue + UpgradeLevel * Config.UpgradeValue;
		} 
		return 0;
	}
	
	public LocalizedText GetDescription() {
		LocalizedText description = new LocalizedText();
		description.Separator = "\n";
		
		// Flavor text
		description.Add(Config.GetFlavorText());
		
		// Attributes
		Gear currentGear = Player.Current.Gear.GetEquippedByType(Config.Type);
		// Lists each attribute whose final value, powers included, is positive, next to the same
		// attribute on the equipped gear of this type.
		foreach (FisherAttribute fa in Enum.GetValues (typeof(FisherAttribute))) {
			GearPowerContext ctx = GearPowerContext.GetAttributeContext(this, fa);
			float upgrade = GetBaseAttribute(fa);
			// value includes powers, while upgrade holds only the base value plus upgrades.
			float value = GetAttribute(ctx, 0);
			if (value > 0) {
				float current = 0;
				if (currentGear != null) {
					current = currentGear.GetAttribute(GearPowerContext.GetAttributeContext (currentGear, fa), 0);
				}
				description.Add (FisherAttributeExtensions.GetDescription (fa, value, current, upgrade));
			}
		}

		// Powers
		foreach (GearPower fp in _fixPowers) {
			description.Add (fp.GetDescription (this));
		}
		foreach (GearPower ep in _extraPowers) {
			description.Add (ep.GetDescription (this));
		}
		
		return description;
	}
	
	// Decrease charge by 1
	public bool Consume () {
		// Empty gear reports failure and raises no event.
		if (Charge == 0) {
			return false;
		}
		// A charge of int.MaxValue is left unchanged and raises no event, but the call still
		// counts as a successful use.
		if (Charge != int.MaxValue) {
			Charge--;
			GameEvents.OnGearConsumed (this, Charge);
		}
		return true;
	}
	
	// Increase charge by 1
	public void Refund () {
		if (Charge != int.MaxValue) {
			Charge++;
			GameEvents.OnGearRefund (this, Charge);
		}
	}
	
	// Wether the gear is broken or not
	public bool IsUsable () {
		return Charge > 0;
	}
	
	/*	=============================================================================
		PART III : Computations
	 	=============================================================================	*/
	
	// Get the Inventory required to repair the gear to max
	public Price GetRepairPrice() {
		// The price to restore the missing charges. For example, Durability 10 and Charge 6 price
		// 4 charges.
		return GetRepairPrice(Config.Durability - Charge);
	}
	
	// Get the Inventory required to repair nbCharge the gear
	public Price GetRepairPrice(int nbCharge) {
		Price lootCost = Config.Price;
		int maxCharge = Config.Durability;
		if (lootCost == null) {
			return new Price (LootDatabase.LOOT_COIN_ID, 0);
		}
		// Each charge costs round(price / durability * 0.3). A price of 100 with Durability 10
		// gives 3 per charge, so 4 charges cost 12. With no config price, the cost is 0 coins.
		Price price = new Price (lootCost.LootId, nbCharge * UnityEngine.Mathf.RoundToInt((float)lootCost.Amount / (float)maxCharge * 0.3f));
		return price;
	}
	
	// Get the Inventory returned when selling the gear now
	public Inventory GetSellInventory() {
		Price priceCost = Config.Price;
		bool consumeGear = Config.IsConsumable();
		// Gear without a price, or a consumable with no charge left, sells for 0 coins.
		if (priceCost == null || (consumeGear && Charge == 0)) {
			return new Inventory(LootDatabase.LOOT_COIN_ID, 0);
		}
		
		// Convert convertible loots (like midas touch) into coins first
		if (priceCost.LootId != LootDatabase.LOOT_COIN_ID) {
			LootConfig lootConfig = Databases.LootDB.GetLootConfig(priceCost.LootId);
			if (lootConfig.IsConvertible()) {
				priceCost = lootConfig.GetConversionPrice(priceCost.Amount);
			}
		}
		
		// The base refund is 40% of the price, rounded. A price of 100 gives 40.
		int refund = UnityEngine.Mathf.RoundToInt(priceCost.Amount * 0.4f);
		if (consumeGear) {
			// Consumables refund per remaining unit. For example, 40 times 5 left gives 200.
			return new Inventory(priceCost.LootId, refund * Charge);
		} else if (!Config.Unbreakable) {
			if (Config.Repairable) {
				Price repair = GetRepairPrice(Config.Durability - Charge);
				// Repairable gear deducts the cost of a full repair. With the numbers above, 40
				// minus 12 gives 28.
				return new Inventory(priceCost.LootId, refund - repair.Amount);
			} else if (Config.Durability != 0) {
				float ratio = (float)Charge / Config.Durability;
				// The refund is scaled by the remaining charge ratio and floored, with a minimum
				// of 10. For example, 40 at half charge gives 20, and 40 at 10% gives 10.
				return new Inventory(priceCost.LootId, UnityEngine.Mathf.Max(10, UnityEngine.Mathf.FloorToInt(refund * ratio)));
			}
		}

		// Unbreakable gear, and breakable non-repairable gear with Durability 0, get the full 40%.
		return new Inventory(priceCost.LootId, refund);
	}
	
	// Gets the inventory to refill the gear
	public Price GetRefillPrice(int amount) {
		if (Config.IsConsumable()) {
			// A refill is priced only if it fits in the free room. For example, MaxQuantity 20,
			// Charge 15 and amount 5 cost 5 units, while amount 6 costs 0 coins.
			if (Config.MaxQuantity - Charge >= amount) {
				Price unitPrice = Config.Price;
				if (unitPrice == null) {
					return new Price(LootDatabase.LOOT_COIN_ID, 0);
				}
				return new Price (unitPrice.LootId, unitPrice.Amount * amount);
			}
		}
		return new Price(LootDatabase.LOOT_COIN_ID, 0);
	}
	
	// Repair the gear to full health
	public void Repair() {
		Repair(Config.Durability - Charge);
	}
	
	// Repair the gear for N charges
	public void Repair(int nbCharge) {
		// Overshooting is harmless because the Charge setter clamps to Durability or MaxQuantity.
		Charge += nbCharge;
	}

	// Get the final attribute value including bonuses from powers and the current upgrade level
	public float GetAttribute(GearPowerContext context) {
		return GetAttribute (context, 0);
	}
	
	// Gets the final attribute value including bonuses from powers and the current upgrade level, starting from the input value.
	public float GetAttribute(GearPowerContext context, float input) {
		// Base gear value
		float value = input;
		value += GetBaseAttribute(context.Attribute);
		// The input plus the base attribute is fed through the powers, so the powers act on the
		// upgraded value.
		return ApplyPowers(context, value);
	}
	
	// Apply all powers to the input float value
	public float ApplyPowers(GearPowerContext context, float input) {
		float value = input;
		// Each power receives the previous power's output, fixed powers first and then extra
		// powers, so the order of the lists affects the result.
		for (int i = 0; i < _fixPowers.Count; i++) {
			value = _fixPowers[i].Apply(context, value);
		}
		for (int i = 0; i < _extraPowers.Count; i++) {
			value = _extraPowers[i].Apply(context, value);
		}
		return value;
	}
	
	// Rarity-based comparison of gear
	public int CompareTo(object obj) {
		Gear other = (Gear)obj;
		// Two baits compare by rarity, ascending.
		if (this.Type == GearType.bait && other.Type == GearType.bait) {
			return this.Rarity.CompareTo(other.Rarity);
		}
		// Everything else sorts by base LineTensionMax, highest first, using the rounded
		// difference. For example, this 3.2 and other 5.0 give 2, so this sorts after.
		return UnityEngine.Mathf.RoundToInt (other.GetBaseAttribute(FisherAttribute.LineTensionMax) - this.GetBaseAttribute(FisherAttribute.LineTensionMax));
	}
}
