/*
 * Base for gear powers that change a value when applied in the right context, with a config and a
 * scale fixed at creation. ToJsonData writes Id and Scale. FromJsonData rebuilds the power through
 * GearPowerFactory, then FromData lets subclasses restore their extra fields.
 */
using System.Collections;
using UnityEngine;

public abstract class GearPower
{
    protected GearPowerConfig _config;
    protected float _scale;

    public GearPower(GearPowerConfig config, float scale)
    {
        _config = config;
        _scale = scale;
    }

    public static GearPower FromJsonData(string gearId, Hashtable data)
    {
        string id = JsonUtil.ExtractString(data, "Id", null, true);
        float scale = JsonUtil.ExtractFloat(data, "Scale", 0.0f, true);
        // A null result, from an unknown power id or an unsupported type, is returned as is.
        GearPower gearPower = GearPowerFactory.CreateGearPower(Databases.GearDB.GetGearConfig(gearId), id, scale);
        if (gearPower != null)
        {
            gearPower.FromData(data);
        }
        return gearPower;
    }

    public abstract float Apply(GearPowerContext context, float input);

    protected virtual void FromData(Hashtable data)
    {
    }

    public virtual Hashtable ToJsonData()
    {
        return new Hashtable()
        {
            { "Id", _config.Id },
            { "Scale", _scale }
        };
    }

    public virtual LocalizedText GetDescription(Gear gear)
    {
        // The value is shown as a percentage, so 0.12 becomes 12.
        return new LocalizedText(_config.GetDescriptionId(), GetValue() * 100f);
    }

    protected virtual float GetValue()
    {
        return _config.GetValue(_scale);
    }
}
