/*
 * Adds the power's value to a fish's value when applied in a value context that has a fish; other
 * contexts return the input unchanged.
 */
using UnityEngine;

public class GearPowerFishValue : GearPower
{
    public GearPowerFishValue(GearPowerConfig config, float scale) : base(config, scale)
    {
    }

    public override float Apply(GearPowerContext context, float input)
    {
        if(context.Type == GearPowerContextType.value && context.Fish != null)
        {
            return input + GetValue();
        }

        return input;
    }
}
