/*
 * Describes what a gear power is being applied to: an attribute of a gear, or a fish's XP or
 * value, along with the player's current location. Each public factory starts from GetCurrent and
 * then sets its type and subject. Powers check the type and these fields to decide whether they
 * act.
 */
using System;

public struct GearPowerContext
{
    public GearPowerContextType Type { get; private set; }
    public LocationConfig Location { get; private set; }
    public Gear Gear { get; private set; }
    public FisherAttribute Attribute { get; private set; }
    public FishProfile Fish { get; private set; }

    /// <summary>
    /// Starts as an attribute context with no gear, attribute or fish, so each factory fills in
    /// only what it needs.
    /// </summary>
    GearPowerContext(LocationConfig lc) : this()
    {
        Type = GearPowerContextType.attribute;
        Location = lc;
        Gear = null;
        Attribute = FisherAttribute.Invalid;
        Fish = null;
    }

    public static GearPowerContext GetAttributeContext(Gear gear, FisherAttribute attribute)
    {
        GearPowerContext context = GetCurrent();
        context.Type = GearPowerContextType.attribute;
        context.Gear = gear;
        context.Attribute = attribute;
        return context;
    }

    public static GearPowerContext GetFishXPContext(FishProfile fp)
    {
        GearPowerContext context = GetCurrent();
        context.Type = GearPowerContextType.xp;
        context.Fish = fp;
        return context;
    }

    public static GearPowerContext GetFishValueContext(FishProfile fp)
    {
        GearPowerContext context = GetCurrent();
        context.Type = GearPowerContextType.value;
        context.Fish = fp;
        return context;
    }

    static GearPowerContext GetCurrent()
    {
        // Without a created GameManager, no player progress is read and the location is
        // LocationConfig.Invalid.
        if (Singleton<GameManager>.IsCreated())
        {
            var locationConfig = LocationConfig.Invalid;

            // While the special location is shown, it takes the place of the latest regular
            // location.
            if (Player.Current.Progress.IsSpecialShown())
            {
                locationConfig = Databases.LocationDB.GetLocationConfig(Player.Current.Progress.GetLatestSpecialLocationId());
            }
            else
            {
                locationConfig = Databases.LocationDB.GetLocationConfig(Player.Current.Progress.GetLatestLocationId());
            }
            
            return new GearPowerContext(locationConfig);
        }
        else
        {
            return new GearPowerContext(LocationConfig.Invalid);
        }
    }
}
