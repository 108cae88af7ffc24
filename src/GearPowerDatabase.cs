/*
 * Loads gear power definitions from the tab-separated "GearPower" table and serves them by id or
 * by gear type. GearPowerConfig holds a power's value range and maps a scale between 0 and 1 to a
 * value truncated to two decimals. The factories use these configs to roll powers onto gear.
 */
using System.Collections.Generic;
using UnityEngine;

public struct GearPowerConfig
{
    public string Id;
    public GearPowerType Type;
    public List<GearType> GearTypes;
    public float MinValue;
    public float MaxValue;
    public bool Enabled;

    public string GetDescriptionId()
    {
        return "txt_" + Id;
    }

    public float GetValue(float scale)
    {
        // Lerp clamps the scale to 0 to 1, and the result is floored at hundredths: MinValue 0.05,
        // MaxValue 0.25 and scale 0.37 give 0.124, then 12, then 0.12.
        return (Mathf.FloorToInt(Mathf.Lerp(MinValue, MaxValue, scale) * 100f)) / 100f;
    }

    public bool IsValid()
    {
        // A config is valid when its id differs from the Invalid config's id.
        return Id != Invalid.Id;
    }

    public static GearPowerConfig Invalid = new GearPowerConfig()
    {
        Id = "invalid",
        Type = GearPowerType.invalid,
        GearTypes = new List<GearType>()
    };
}

public class GearPowerDatabase : IDatabase
{
    Dictionary<string, GearPowerConfig> _gearPowerDatabase = new Dictionary<string, GearPowerConfig>();

    public GearPowerDatabase() { }

    #region IDatabase implementation
    public string GetConfigName()
    {
        return "GearPower";
    }

    public void ParseConfig(string config)
    {
        _gearPowerDatabase = new Dictionary<string, GearPowerConfig>();
        CSVData csv = new CSVData(config, '\t');
        for (int i = 0; i < csv.Count; i++)
        {
            string id = csv.GetString(i, "Id");
            // Rows with an empty Id are skipped, and a repeated id replaces the earlier row.
            if (id == string.Empty)
            {
                continue;
            }

            GearPowerConfig gearPower = new GearPowerConfig()
            {
                Id = id,
                Type = EnumUtil.Parse<GearPowerType>(csv.GetString(i, "Type"), GearPowerType.invalid, true),                
                MinValue = csv.GetFloat(i, "MinValue"),
                MaxValue = csv.GetFloat(i, "MaxValue"),
                Enabled = csv.GetBool(i, "Enabled")                
            };

            gearPower.GearTypes = new List<GearType>();
            // GearTypes is a JSON array of gear type names; names that do not parse to a gear type
            // are dropped, and a null parse leaves the list empty.
            var gearTypes = MiniJsonExtensions.arrayListFromJson(csv.GetString(i, "GearTypes"));
            if (gearTypes != null)
            {
                foreach (var gearTypeName in gearTypes)
                {
                    GearType type = EnumUtil.Parse<GearType>((string)gearTypeName, GearType.invalid, true);

                    if (type != GearType.invalid)
                    {
                        gearPower.GearTypes.Add(type);
                    }
                }
            }

            _gearPowerDatabase[id] = gearPower;
        }
    }
    #endregion

    public IEnumerable<GearPowerConfig> GetGearPowerConfigs()
    {
        return _gearPowerDatabase.Values;
    }

    public List<GearPowerConfig> GetGearPowerConfigs(GearType gearType)
    {
        List<GearPowerConfig> gearPowers = new List<GearPowerConfig>();
        foreach (GearPowerConfig config in GetGearPowerConfigs())
        {
            // Disabled powers are never offered for random rolls.
            if(config.Enabled && config.GearTypes.Contains(gearType))
            {
                gearPowers.Add(config);
            }
        }

        return gearPowers;
    }

    public GearPowerConfig GetGearPowerConfig(string gearPowerId)
    {
        if (_gearPowerDatabase.ContainsKey(gearPowerId))
        {
            return _gearPowerDatabase[gearPowerId];
        }
        // A missing id logs an error and returns Invalid, whose type the power factory does not
        // map to any power.
        Debug.LogError("Gear Database doesn't have configuration for gearPowerId: " + gearPowerId);
        return GearPowerConfig.Invalid;
    }
}
