/// <summary>
/// Replaces the player's bounties with new ones.
/// </summary>
public class CheatBounties
{
	public void ResetBounties()
	{
		Player.Current.Bounties.ResetBounties();
	}
}
