/// <summary>
/// The debug cheats that the cheat menu calls; their state lasts for the session, across scenes.
/// </summary>
public class CheatsManager : AutoSingleton<CheatsManager>
{
	public CheatExtraLoot ExtraLoot { get; private set; } = new CheatExtraLoot();

	/// <summary>
	/// Read by the fishing: every fish bites while it is on.
	/// </summary>
	public CheatToggle FishAlwaysBite { get; private set; } = new CheatToggle("Fish always bite");

	public CheatToggle FastProgress { get; private set; } = new CheatToggle("Fast progress");

	public CheatToggle UnlockEverything { get; private set; } = new CheatToggle("Unlock everything");

	public CheatCoinDoubler CoinDoubler { get; private set; } = new CheatCoinDoubler();

	public CheatBounties Bounties { get; private set; } = new CheatBounties();

	public CheatMissions Missions { get; private set; } = new CheatMissions();

	public CheatCustomizables Customizables { get; private set; } = new CheatCustomizables();

	public CheatFish Fish { get; private set; } = new CheatFish();

	public CheatGear Gear { get; private set; } = new CheatGear();

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
		base.OnAwake();
	}
}
