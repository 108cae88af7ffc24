/// <summary>
/// Switches the coin doubler on and off.
/// </summary>
public class CheatCoinDoubler : CheatToggle
{
	public CheatCoinDoubler() : base("Coin doubler")
	{
	}

	public void ToggleIt()
	{
		Toggle();
	}
}
