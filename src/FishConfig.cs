using UnityEngine;

/// <summary>
/// A kind of fish: where it lives, how rare it is, its species behaviour and what it is worth. The
/// scale of a single fish (its rating factor) multiplies its length, mass and power.
/// </summary>
public struct FishConfig
{
	public static FishConfig Invalid = new FishConfig() { Id = "invalid" };

	public string Id;
	public string LocationId;
	public Rarity Rarity;
	public Element Element;
	public FishSpeciesConfig Species;
	public float Power;
	public int Xp;
	public float Length;
	public float Mass;
	public Inventory Value;
	public Inventory GrownValue;

	public bool IsValid() { return Id != Invalid.Id; }

	/// <summary>
	/// Special fish are those with an element: they call for their time of day or weather.
	/// </summary>
	public bool IsSpecial() { return Element != Element.None; }

	/// <summary>
	/// The localization key of the fish's name.
	/// </summary>
	public string GetName() { return "txt_" + Id; }

	public string GetPrefabPath() { return "Fish/" + Id; }

	public string GetMenuPrefabPath() { return "Fish/" + Id + "Menu"; }

	public float GetLength(float scale) { return Length * scale; }

	public float GetMass(float scale) { return Mass * scale; }

	public int GetFishPower(float scale) { return Mathf.RoundToInt(Power * scale); }
}
