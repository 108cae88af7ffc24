/*
 * Creates GearPower objects of the subclass that matches a power config's type. The public
 * overloads look up the config by id and roll a random scale when none is given. CreateGearPowers
 * picks random enabled powers allowed for the gear's type. All overloads end in the private
 * switch, which returns null for types it does not handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GearPowerFactory
{
    public GearPowerFactory() { }

    public static GearPower CreateGearPower(GearConfig gearConfig, string id)
    {
        return CreateGearPower(gearConfig, id, UnityEngine.Random.Range(0.0f, 1.0f));
    }

    public static GearPower CreateGearPower(GearConfig gearConfig, string id, float scale)
    {
        GearPowerConfig gearPowerConfig = Databases.GearPowerDB.GetGearPowerConfig(id);
        return CreateGearPower(gearConfig, gearPowerConfig, scale);
    }

    public static GearPower CreateGearPower(GearConfig gearConfig, GearPowerConfig gearPowerConfig)
    {
        return CreateGearPower(gearConfig, gearPowerConfig, UnityEngine.Random.Range(0.0f, 1.0f));
    }

    public static List<GearPower> CreateGearPowers(GearConfig gearConfig, int nbRandomPower)
    {
        List<GearPowerConfig> possiblePowers = Databases.GearPowerDB.GetGearPowerConfigs(gearConfig.Type);
        // The count is capped at the number of candidates, so asking for 3 with only 2 eligible
        // powers yields at most 2.
        int nbPowers = Mathf.Min(nbRandomPower, possiblePowers.Count);
        List<GearPowerConfig> powerConfigs = ListExtension.PickRandom<GearPowerConfig>(possiblePowers, nbPowers);
        List<GearPower> result = new List<GearPower>();
        foreach (var powerConfig in powerConfigs)
        {
            GearPower power = CreateGearPower(gearConfig, powerConfig);
            if (power != null)
            {
                result.Add(power);
            }
        }

        return result;
    }

    static GearPower CreateGearPower(GearConfig gearConfig, GearPowerConfig gearPowerConfig, float scale)
    {
        GearPower result = null;
        switch (gearPowerConfig.Type)
        {
            case GearPowerType.cast:
            case GearPowerType.length:
            case GearPowerType.power:
            case GearPowerType.speed:
                result = new GearPowerFisherAttribute(gearPowerConfig, scale);
                break;
            case GearPowerType.value:
                result = new GearPowerFishValue(gearPowerConfig, scale);
                break;
            case GearPowerType.xp:
                result = new GearPowerFishXP(gearPowerConfig, scale);
                break;

            case GearPowerType.powerWorld:
                // World-bound powers take their world from the gear's WorldId; a later FromData
                // call can replace it.
                result = new GearPowerFisherAttributeWorld(gearPowerConfig, Databases.WorldDB.GetWorldConfig(gearConfig.WorldId), scale);
                break;
            default:
                // Unsupported types, including the invalid type of a missing config, give null,
                // which callers skip.
                Debug.LogWarning("Gear Power Type not supported : " + gearPowerConfig.Type.ToString());
                break;
        }

        return result;
    }
}
