/*
 * Holds every gear definition read from the tab-separated "Gear" table and answers lookups on it.
 * ParseConfig rebuilds the id table and a legacy-id map, and inserts upgradable gear into a
 * per-type list ordered by Index. GetGearConfig resolves legacy ids before the lookup, and
 * GetNextGearConfig walks the per-type list to find the next tier. The filtering queries copy all
 * values and select by type, rarity or customization, so each call returns a fresh list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GearDatabase : IDatabase
{
    /// <summary>
    /// Keyed by current gear id; a later row with the same id replaces the earlier one.
    /// </summary>
    Dictionary<string, GearConfig> _gearDatabase = new Dictionary<string, GearConfig>();
    /// <summary>
    /// Maps an old id to its current id, so saved data that uses legacy ids still resolves.
    /// </summary>
    Dictionary<string, string> _legacyTable = new Dictionary<string, string>();
    /// <summary>
    /// Per gear type, the ids of upgradable gear in upgrade order; a gear's position in the list is
    /// its Index.
    /// </summary>
    Dictionary<GearType, List<string>> _upgradables = new Dictionary<GearType, List<string>>();
    public GearDatabase() { }

    #region IDatabase implementation
    public string GetConfigName()
    {
        return "Gear";
    }

    public void ParseConfig(string config)
    {
        _gearDatabase = new Dictionary<string, GearConfig>();
        _legacyTable = new Dictionary<string, string>();
        CSVData csv = new CSVData(config, '\t');
        for (int i = 0; i < csv.Count; i++)
        {
            string id = csv.GetString(i, "Id");
            // Rows with an empty Id are skipped, so blank lines in the table create no entries.
            if (id == string.Empty)
            {
                continue;
            }
            string legacyId = csv.GetString(i, "LegacyId");
            if (!string.IsNullOrEmpty(legacyId))
            {
                _legacyTable[legacyId] = id;
            }
            GearConfig gear = new GearConfig()
            {
                Id = id,
                Rarity = (Rarity)csv.GetInt(i, "Rarity"),
                Type = EnumUtil.Parse<GearType>(csv.GetString(i, "Type"), GearType.invalid, true),
                RequiredLevel = 0,
                LocationId = csv.GetString(i, "LocationId"),
                Index = csv.GetInt(i, "Index"),
                Unbreakable = csv.TryGetBool(i, "Unbreakable", false),
                Repairable = csv.TryGetBool(i, "Repairable", false),
                Durability = csv.TryGetInt(i, "Durability", 0),
                MaxQuantity = csv.TryGetInt(i, "MaxQuantity", 0),
                FoodType = EnumUtil.Parse<FoodType>(csv.GetString(i, "FoodType"), FoodType.invalid, false),
                UpgradeCount = csv.TryGetInt(i, "UpgradeCount", 0),
                UpgradeValue = csv.TryGetFloat(i, "UpgradeIncrement", 0f)
            };

            string worldId = csv.GetString(i, "WorldId");
            // Non-empty world and location columns get a "world" prefix, so a WorldId of 3 becomes
            // "world3"; empty columns stay empty.
            gear.WorldId = string.IsNullOrEmpty(worldId) ? string.Empty : string.Format("world{0}", worldId);
            string location = csv.GetString(i, "LocationId");
            gear.LocationId = string.IsNullOrEmpty(location) ? string.Empty : string.Format("world{0}", location);
            // Only non-zero stats are stored, so a missing key means the gear adds nothing to that
            // attribute.
            gear.Attributes = new Dictionary<int, float>();
            var castDistance = csv.TryGetFloat(i, "CastDistance", 0f);
            if (castDistance != 0.0f)
            {
                gear.Attributes[(int)FisherAttribute.CastDistance] = castDistance;
            }

            var lineLength = csv.TryGetFloat(i, "LineLength", 0f);
            if (lineLength != 0.0f)
            {
                gear.Attributes[(int)FisherAttribute.LineLength] = lineLength;
            }

            var lineTensionMax = csv.TryGetFloat(i, "LineTensionMax", 0f);
            if (lineTensionMax != 0.0f)
            {
                gear.Attributes[(int)FisherAttribute.LineTensionMax] = lineTensionMax;
            }

            var reelSpeed = csv.TryGetFloat(i, "ReelSpeed", 0f);
            if (reelSpeed != 0.0f)
            {
                gear.Attributes[(int)FisherAttribute.ReelSpeed] = reelSpeed;
            }

            var capacity = csv.TryGetFloat(i, "Capacity", 0f);
            if (capacity != 0.0f)
            {
                gear.Attributes[(int)FisherAttribute.Capacity] = capacity;
            }



            // An exception while reading the price columns leaves Price unset, and so does an
            // amount of zero, so unpriced gear has no Price.
            try
            {
                Price price = new Price(new Inventory(csv.GetString(i, "PriceLootId"), csv.GetInt(i, "PriceAmount")));
                if (price.Amount != 0)
                {
                    gear.Price = price;
                }
            }
            catch { }

            try
            {
                Price upgradePrice = new Price(new Inventory(csv.GetString(i, "UpgradeLootId"), csv.GetInt(i, "UpgradeAmount")));
                if (upgradePrice.Amount != 0)
                {
                    gear.UpgradePrice = upgradePrice;
                }
            }
            catch { }

            // Insert needs each Index to be no larger than the number of same-type upgradable ids
            // read so far, or it throws; rows listed in Index order 0, 1, 2 meet this.
            if (gear.IsUpgradable() && !_upgradables.ContainsKey(gear.Type))
            {
                _upgradables[gear.Type] = new List<string>();
            }

            if (gear.IsUpgradable())
            {
                _upgradables[gear.Type].Insert(gear.Index, gear.Id);
            }

            gear.FixPowers = new List<GearPowerFactoryData>();
            string powerId = csv.GetString(i, "PowerId");
            if (!string.IsNullOrEmpty(powerId))
            {
                // A fixed power without a PowerValue gets scale 1, the top of its value range.
                float powerValue = csv.TryGetFloat(i, "PowerValue", 1.0f);
                gear.FixPowers.Add(new GearPowerFactoryData(powerId, powerValue));
            }

            _gearDatabase[id] = gear;
        }
    }
    #endregion

    public IEnumerable<GearConfig> GetGearConfigs()
    {
        return _gearDatabase.Values;
    }

    public List<GearConfig> GetGearConfigs(GearType type)
    {
        List<GearConfig> configs = new List<GearConfig>(_gearDatabase.Values);
        return configs.FindAll(gc => gc.Type == type);
    }

    public List<GearConfig> GetGearConfigs(Rarity rarity)
    {
        List<GearConfig> configs = new List<GearConfig>(_gearDatabase.Values);
        return configs.FindAll(gc => gc.Rarity == rarity);
    }

    public List<GearConfig> GetCustomizeGearConfigs()
    {
        List<GearConfig> configs = new List<GearConfig>(_gearDatabase.Values);
        return configs.FindAll(gc => gc.IsCustomization());
    }

    public List<GearConfig> GetCustomizeGearConfigs(Rarity rarity)
    {
        List<GearConfig> configs = new List<GearConfig>(_gearDatabase.Values);
        return configs.FindAll(gc => gc.IsCustomization() && gc.Rarity == rarity);
    }

    public List<GearConfig> GetCustomizeGearConfigs(GearType gearType)
    {
        List<GearConfig> configs = new List<GearConfig>(_gearDatabase.Values);
        return configs.FindAll(gc => gc.IsCustomization() && gc.Type == gearType);
    }

    /// <summary>
    /// Returns Invalid when the type has no upgradables or the index is outside the list; the id
    /// found is resolved through the public lookup.
    /// </summary>
    GearConfig GetGearConfig(GearType type, int index)
    {
        List<string> gearIds = null;
        if (_upgradables.TryGetValue(type, out gearIds) &&
            index >= 0 &&
            index < gearIds.Count)
        {
            return GetGearConfig(gearIds[index]);
        }
        return GearConfig.Invalid;
    }

    public GearConfig GetGearConfig(string gearId)
    {
        // Legacy ids are translated first, so an old id and its current id return the same config.
        if (_legacyTable.ContainsKey(gearId))
        {
            gearId = _legacyTable[gearId];
        }

        if (_gearDatabase.ContainsKey(gearId))
        {
            return _gearDatabase[gearId];
        }
        // Unknown ids log a warning and yield GearConfig.Invalid rather than null.
        Debug.LogWarning("Gear Database doesn't have configuration for gearId: " + gearId);
        return GearConfig.Invalid;
    }

    public GearConfig GetNextGearConfig(GearConfig gearConfig)
    {
        // The next tier is the same-type entry at Index + 1; the last tier gives
        // GearConfig.Invalid.
        return GetGearConfig(gearConfig.Type, gearConfig.Index + 1);
    }

    public List<GearConfig> GetDefaultGearItems()
    {
        // Each entry goes through GetGearConfig, so a missing id appears in the list as
        // GearConfig.Invalid.
        return new List<GearConfig>() 
        {
            GetGearConfig("gearCharacterHunter"), 
            GetGearConfig("gearRod1"), 
            GetGearConfig("gearReel1"),
            GetGearConfig("gearLine1"),
            GetGearConfig("gearBaitWorld0Basic"), 
            GetGearConfig("gearGloves1"),
            GetGearConfig("gearBoatRaft"),
            GetGearConfig("gearHatDefault") 
        };
    }

    public bool IsDefaultCustomization(GearConfig gearConfig)
    {
        // Only hat, character and boat customizations have a default; every other type returns
        // false.
        if (!gearConfig.IsCustomization())
        {
            return false;
        }

        switch (gearConfig.Type)
        {
            case GearType.hat:
                return gearConfig.Id == "gearHatDefault";
            case GearType.character:
                return gearConfig.Id == "gearCharacterHunter";
            case GearType.boat:
                return gearConfig.Id == "gearBoatRaft";
        }

        return false;
    }
 
}
