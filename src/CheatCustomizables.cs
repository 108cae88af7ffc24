/// <summary>
/// Gives the player every customization (character, hat, boat) they do not own yet.
/// </summary>
public class CheatCustomizables
{
	public void UnlockAll()
	{
		System.Collections.Generic.List<Gear> owned = Player.Current.Gear.GetOwnedGear();
		foreach (GearConfig config in Databases.GearDB.GetCustomizeGearConfigs())
		{
			if (!owned.Exists((Gear g) => g.GearId == config.Id))
			{
				owned.Add(GearFactory.CreateGear(config.Id, int.MaxValue, null));
			}
		}
	}
}
