/*
 * Button handlers for a cheats menu. Most public methods forward to a section of the CheatsManager
 * singleton to add loot, toggle a flag, max a gear attribute or open a sub-menu. Close and
 * LoadMuseum instead go through the LoadingManager. Update rewrites the four toggle labels every
 * frame from each toggle's description, so the labels follow changes made from anywhere.
 */
using UnityEngine;
using TMPro;

public class MenuCheats : MonoBehaviour 
{
	/// <summary>
	/// All four labels must be assigned, because Update writes to them with no null check.
	/// </summary>
	[SerializeField] private TextMeshProUGUI _alwaysBiteLabel = null;
	[SerializeField] private TextMeshProUGUI _fastProgressLabel = null;
	[SerializeField] private TextMeshProUGUI _unlockEverythingLabel = null;
	[SerializeField] private TextMeshProUGUI _coinDoublerLabel = null;

	public void AddCoins()
	{
		AutoSingleton<CheatsManager>.Instance.ExtraLoot.AddCoins();
	}

	public void AddCash()
	{
		AutoSingleton<CheatsManager>.Instance.ExtraLoot.AddCash();
	}

	public void AddCandies()
	{
		AutoSingleton<CheatsManager>.Instance.ExtraLoot.AddCandies();
	}

	public void AddTrophies()
	{
		AutoSingleton<CheatsManager>.Instance.ExtraLoot.AddTrophies();
	}

	public void AddXP()
	{
		AutoSingleton<CheatsManager>.Instance.ExtraLoot.AddXP();
	}

	/// <summary>
	/// The toggle handlers only change state; the label text follows on the next Update.
	/// </summary>
	public void AlwaysBite()
	{
		AutoSingleton<CheatsManager>.Instance.FishAlwaysBite.Toggle();
	}

	public void FastProgress()
	{
		AutoSingleton<CheatsManager>.Instance.FastProgress.Toggle();
	}

	public void UnlockEverything()
	{
		AutoSingleton<CheatsManager>.Instance.UnlockEverything.Toggle();
	}

	public void ResetBounties()
	{
		AutoSingleton<CheatsManager>.Instance.Bounties.ResetBounties();
	}

	public void Missions()
	{
		AutoSingleton<CheatsManager>.Instance.Missions.ShowMenu();
	}

	public void Customizations()
	{
		AutoSingleton<CheatsManager>.Instance.Customizables.UnlockAll();
	}

	public void Fish()
	{
		AutoSingleton<CheatsManager>.Instance.Fish.ShowMenu();
	}

	public void CoinDoubler()
	{
		AutoSingleton<CheatsManager>.Instance.CoinDoubler.ToggleIt();
	}

	public void Close()
	{
		// Leaves the cheats menu by loading the menu config pointed at the world page.
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMenu(LoadConfigMenu.NextMenuPage.world));
	}

	public void LoadMuseum(string name)
	{
		// The name is appended to "world", so "X" loads museum "worldX"; the second argument is
		// passed as an empty string.
		AutoSingleton<LoadingManager>.Instance.Load(new LoadConfigMuseum("world" + name, string.Empty));
	}
		
	public void MaxLineTension()
	{
		AutoSingleton<CheatsManager>.Instance.Gear.MaxLineTension();
	}

	public void MaxReelSpeed()
	{
		AutoSingleton<CheatsManager>.Instance.Gear.MaxReelSpeed();
	}

	public void MaxLineLength()
	{
		AutoSingleton<CheatsManager>.Instance.Gear.MaxLineLength();
	}

	public void MaxCastDistance()
	{
		AutoSingleton<CheatsManager>.Instance.Gear.MaxCastDistance();
	}
	
	public void MaxAllAttributes()
	{
		AutoSingleton<CheatsManager>.Instance.Gear.MaxAll();
	}

	private void Update()
	{
		// Update the view for each toggle
		_alwaysBiteLabel.text = AutoSingleton<CheatsManager>.Instance.FishAlwaysBite.GetDescription();
		_fastProgressLabel.text = AutoSingleton<CheatsManager>.Instance.FastProgress.GetDescription();
		_unlockEverythingLabel.text = AutoSingleton<CheatsManager>.Instance.UnlockEverything.GetDescription();
		_coinDoublerLabel.text = AutoSingleton<CheatsManager>.Instance.CoinDoubler.GetDescription();
	}
}
