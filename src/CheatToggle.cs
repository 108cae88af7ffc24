/// <summary>
/// A cheat that is switched on and off; game code reads IsOn.
/// </summary>
public class CheatToggle
{
	private string _name;

	public CheatToggle(string name)
	{
		_name = name;
	}

	public bool IsOn { get; private set; }

	public void Toggle()
	{
		IsOn = !IsOn;
	}

	/// <summary>
	/// The cheat menu's label, e.g. "Fish always bite: ON".
	/// </summary>
	public string GetDescription()
	{
		return _name + (IsOn ? ": ON" : ": OFF");
	}
}
