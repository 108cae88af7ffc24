using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The gear the player owns and the piece equipped per gear type. A new player owns and equips the
/// default gear. Saved as { "Owned": [gear, ...], "Equipped": { type: uid } }.
/// </summary>
public class PlayerGearProfile : Profile
{
	private List<Gear> _owned;

	private Dictionary<GearType, Gear> _equipped;

	public PlayerGearProfile(Hashtable data) : base(data)
	{
		_owned = new List<Gear>();
		_equipped = new Dictionary<GearType, Gear>();
		ArrayList ownedData = JsonUtil.ExtractArrayList(data, "Owned", null, false);
		if (ownedData == null)
		{
			foreach (GearConfig config in Databases.GearDB.GetDefaultGearItems())
			{
				Gear gear = GearFactory.CreateGear(config.Id, int.MaxValue, null);
				if (gear != null)
				{
					_owned.Add(gear);
					_equipped[gear.Type] = gear;
				}
			}
			return;
		}
		foreach (Hashtable gearData in ownedData)
		{
			Gear gear = Gear.FromJsonData(gearData);
			if (gear != null)
			{
				_owned.Add(gear);
			}
		}
		foreach (DictionaryEntry entry in JsonUtil.ExtractHashtable(data, "Equipped", new Hashtable(), false))
		{
			Gear gear = _owned.Find((Gear g) => g.UID == (string)entry.Value);
			if (gear != null)
			{
				_equipped[gear.Type] = gear;
			}
		}
	}

	public override Hashtable ToJsonData()
	{
		ArrayList owned = new ArrayList();
		foreach (Gear gear in _owned)
		{
			owned.Add(gear.ToJsonData());
		}
		Hashtable equipped = new Hashtable();
		foreach (KeyValuePair<GearType, Gear> entry in _equipped)
		{
			equipped[entry.Key.ToString()] = entry.Value.UID;
		}
		return new Hashtable
		{
			{ "Owned", owned },
			{ "Equipped", equipped }
		};
	}

	public List<Gear> GetOwnedGear()
	{
		return _owned;
	}

	/// <summary>
	/// The gear equipped for that type, or null.
	/// </summary>
	public Gear GetEquippedByType(GearType type)
	{
		Gear gear;
		_equipped.TryGetValue(type, out gear);
		return gear;
	}

	/// <summary>
	/// The input with the powers of each equipped piece applied in turn.
	/// </summary>
	public float ApplyPowers(GearPowerContext context, float input)
	{
		foreach (Gear gear in _equipped.Values)
		{
			input = gear.ApplyPowers(context, input);
		}
		return input;
	}

	public void Equip(Gear gear)
	{
		_equipped[gear.Type] = gear;
		GameEvents.OnGearVisualsChanged(gear.Type);
	}
}
