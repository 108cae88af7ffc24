/*
 * Each Max method finds the equipped gear, of every GearType, whose main fisher attribute is the
 * given one, and upgrades it for zero coins until it is fully upgraded. MaxAll runs the four
 * attributes in turn.
 */
using System;

/// <summary>
/// Upgrades the equipped gear to its last level, for free, by its main attribute.
/// </summary>
public class CheatGear
{
	public void MaxLineTension()
	{
		MaxAttribute(FisherAttribute.LineTensionMax);
	}

	public void MaxReelSpeed()
	{
		MaxAttribute(FisherAttribute.ReelSpeed);
	}

	public void MaxLineLength()
	{
		MaxAttribute(FisherAttribute.LineLength);
	}

	public void MaxCastDistance()
	{
		MaxAttribute(FisherAttribute.CastDistance);
	}

	public void MaxAll()
	{
		MaxLineTension();
		MaxReelSpeed();
		MaxLineLength();
		MaxCastDistance();
	}

	private void MaxAttribute(FisherAttribute attribute)
	{
		// Every GearType is checked, so one call can upgrade several equipped pieces.
		foreach (GearType type in Enum.GetValues(typeof(GearType)))
		{
			Gear gear = Player.Current.Gear.GetEquippedByType(type);
			if (gear != null && gear.Config.GetMainFisherAttribute() == attribute)
			{
				while (!gear.IsFullyUpgraded())
				{
					gear.Upgrade(new Price(LootDatabase.LOOT_COIN_ID, 0));
				}
			}
		}
	}
}
