/*
 * Adds the power's value to fish XP in an XP context that has a fish, so 0.12 turns 1.0 into 1.12.
 */
using System;

public class GearPowerFishXP : GearPower
{
    public GearPowerFishXP(GearPowerConfig config, float scale) : base(config, scale)
    {
    }

    public override float Apply(GearPowerContext context, float input)
    {
        if (context.Type == GearPowerContextType.xp && context.Fish != null)
        {
            return input + GetValue();
        }

        return input;
    }
}
