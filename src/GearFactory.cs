/*
 * Builds Gear instances from gear configs and attaches their powers. All public paths end in the
 * private CreateGear. It picks the uid, creates the config's fixed powers at their stored scale,
 * and then adds the extra powers passed in. GearPowerFactoryData carries a power id and a scale
 * from config rows and can describe the power's value.
 */
using System;
using System.Collections.Generic;

public struct GearPowerFactoryData
{
    public string GearPowerId;
    public float Scale;
    public GearPowerFactoryData(string gearPowerId, float scale)
    {
        GearPowerId = gearPowerId;
        Scale = scale;
    }

    /// <summary>
    /// A scale outside 0 to 1 marks the power as not yet rolled: creation then picks a random
    /// scale, and the description shows the whole range.
    /// </summary>
    public bool IsScaleValid()
    {
        return Scale >= 0.0f && Scale <= 1.0f;
    }

    public LocalizedText GetDescription()
    {
        GearPowerConfig powerConfig = Databases.GearPowerDB.GetGearPowerConfig(GearPowerId);

        // With an invalid scale the text is MinValue*100 and MaxValue*100 joined by a dash;
        // otherwise it is the rolled value as a percentage.
        string value = IsScaleValid() ? (powerConfig.GetValue(Scale) * 100.0f).ToString() : string.Format("{0}-{1}", powerConfig.MinValue * 100.0f, powerConfig.MaxValue * 100.0f);

        return new LocalizedText(powerConfig.GetDescriptionId(), value);
    }
}

public class GearFactory
{
    public GearFactory() {}

    public static Gear CreateGear(string gearId, int capacity, string uid)
    {
        GearConfig cfg = Databases.GearDB.GetGearConfig(gearId);
        // Creating gear by id adds no extra powers, only the fixed ones from the config.
        return CreateGear(cfg, new List<GearPower>(), capacity, uid);
    }

    public static Gear CreateGear(GearConfig gearConfig, List<GearPowerFactoryData> powers, int nbRandomPower, int capacity = Int32.MaxValue)
    {
        List<GearPower> gearPowers = new List<GearPower>();

        if (powers != null)
        {
            foreach (var power in powers)
            {
                if (power.IsScaleValid())
                {
                    gearPowers.Add(GearPowerFactory.CreateGearPower(gearConfig, power.GearPowerId, power.Scale));
                }
                else
                {
                    gearPowers.Add(GearPowerFactory.CreateGearPower(gearConfig, power.GearPowerId));
                }
            }
        }

        // Random powers are added after the explicit ones.
        gearPowers.AddRange(GearPowerFactory.CreateGearPowers(gearConfig, nbRandomPower));
        return CreateGear(gearConfig, gearPowers, capacity, null);
    }

    static Gear CreateGear(GearConfig gearConfig, List<GearPower> powers, int capacity, string uid)
    {
        // An invalid config produces null instead of a Gear.
        if (gearConfig.IsValid())
        {
            // Consumables share one uid per gear id so they stack; other gear gets a unique
            // suffix to make each item distinct.
            if (gearConfig.IsConsumable())
            {
                uid = gearConfig.Id;
            }
            else if (string.IsNullOrEmpty(uid))
            {
                uid = gearConfig.Id + Guid.NewGuid().ToString("N");
            }
            
            // Fixed powers whose type the power factory does not support come back null and are
            // dropped.
            List<GearPower> fixGearPower = new List<GearPower>();
            foreach (var power in gearConfig.FixPowers)
            {
                GearPower gearPower = GearPowerFactory.CreateGearPower(gearConfig, power.GearPowerId, power.Scale);
                if (gearPower != null)
                {
                    fixGearPower.Add(gearPower);
                }
            }
          
            Gear newGear = new Gear(gearConfig, fixGearPower, uid, capacity);
            // Extra powers are added after construction, on top of the fixed ones.
            powers.ForEach(p => newGear.AddGearPower(p));
            return newGear;
        }
        return null;
    }

    static List<GearPower> GeneratePowers(GearConfig gearConfig, int nb)
    {
        return GearPowerFactory.CreateGearPowers(gearConfig, nb);
    }
}
