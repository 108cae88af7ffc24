/*
 * An attribute power that boosts line tension max only while the player's current location belongs
 * to its world. The world is taken from the gear config at creation, saved as WorldId in JSON and
 * restored by FromData.
 */
using System;
using System.Collections;
using UnityEngine;

public class GearPowerFisherAttributeWorld : GearPowerFisherAttribute
{
    public GearPowerFisherAttributeWorld(GearPowerConfig config, WorldConfig world, float scale) : base(config, scale)
    {
        // World is set after the base constructor, so ProcessPowerType runs before World exists.
        World = world;
    }

    public override bool IsPassive
    {
        get
        {
            return false;
        }
    }

    public WorldConfig World { get; private set; }

    public override bool CanApply(GearPowerContext context)
    {
        return context.Location.WorldId == World.Id;
    }

    protected override void ProcessPowerType(GearPowerType type)
    {
        switch (type)
        {
            case GearPowerType.powerWorld:
                Attribute = FisherAttribute.LineTensionMax;
                break;
            default:
                Debug.LogWarning("Cannot process config for type : " + type);
                break;
        }
    }

    protected override void FromData(Hashtable data)
    {
        string worldId = JsonUtil.ExtractString(data, "WorldId", string.Empty, true);
        // Replaces the world chosen at creation with the saved one.
        World = Databases.WorldDB.GetWorldConfig(worldId);
    }

    public override Hashtable ToJsonData()
    {
        Hashtable data = base.ToJsonData();
        data["WorldId"] = World.Id;
        return data;
    }

    public override LocalizedText GetDescription(Gear gear)
    {
        return new LocalizedText(_config.GetDescriptionId(), Attribute.GetValueString(GetBonus(gear), false), Attribute.GetTMProSprite(), World.GetTMProSprite());
    }
}
