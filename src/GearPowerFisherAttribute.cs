/*
 * Multiplies one fisher attribute of a gear by one plus the power's value. The constructor maps
 * the power type to the attribute it boosts. Apply acts only on attribute contexts for that
 * attribute with a gear, and only after CanApply agrees; passive powers always agree.
 */
using System;
using UnityEngine;

public class GearPowerFisherAttribute : GearPower
{
    public GearPowerFisherAttribute(GearPowerConfig config, float scale) : base(config, scale)
    {
        // This virtual call runs the subclass override during base construction, so an override
        // must not rely on its own class's fields.
        ProcessPowerType(config.Type);
    }

    public virtual bool IsPassive
    {
        get
        {
            return true;
        }
    }

    public FisherAttribute Attribute { get; protected set; }

    public virtual bool CanApply(GearPowerContext context)
    {
        return IsPassive;
    }

    protected virtual void ProcessPowerType(GearPowerType type)
    {
        switch (type)
        {
            case GearPowerType.power:
                Attribute = FisherAttribute.LineTensionMax;
                break;
            case GearPowerType.speed:
                Attribute = FisherAttribute.ReelSpeed;
                break;
            case GearPowerType.length:
                Attribute = FisherAttribute.LineLength;
                break;
            case GearPowerType.cast:
                Attribute = FisherAttribute.CastDistance;
                break;
            default:
                Debug.LogWarning("Cannot process config for type : " + type);
                break;
        }
    }

    public override LocalizedText GetDescription(Gear gear)
    {
        return new LocalizedText(_config.GetDescriptionId(), GetBonus(gear) * 100, Attribute.GetTMProSprite());
    }

    public override float Apply(GearPowerContext context, float input)
    {
        if ((context.Type == GearPowerContextType.attribute) && (context.Attribute == Attribute) && (context.Gear != null) && CanApply(context))
        {
            // For example, a bonus of 0.12 turns a reel speed of 10 into 11.2.
            return input * (1 + GetBonus(context.Gear));
        }
        return input;
    }

    public float GetBonus(Gear gear)
    {
        return GetValue();
    }
}
