/*
 * Holds one fish's species config, scale factor, bonuses and lifetime timer. Its rating, size,
 * power, XP and sale prices are all derived from the scale. The JSON methods round-trip the Id,
 * scale, value bonus and lifetime, but not BonusXP. CompareTo orders profiles by rating first and
 * scale second.
 */
using UnityEngine;
using System.Collections;

public class FishProfile : System.IComparable
{
	public FishProfile(FishConfig config, float scaleFactor, float valueFactor, Timer lifetime)
	{
		Config = config;
		ScaleFactor = scaleFactor;
		BonusValue = valueFactor;
		Lifetime = lifetime;
	}

	#region Properties

	public FishConfig Config { get; private set; }
	public float ScaleFactor { get; private set; }

	/// <summary>
	/// Lifetime in terms of gameplay. Fish that are not caught automatically disappear after a while.
	/// </summary>
	public Timer Lifetime { get; private set; }
	public float BonusValue { get; set; }
	public float BonusXP { get; set; }

	#endregion

	public Rating GetRating() { return FishFactory.FishGeneration.ComputeRatingFromFactor(ScaleFactor); }
	public float GetLength() { return Config.GetLength(ScaleFactor); }
	public float GetMass() { return Config.GetMass(ScaleFactor); }
	/// <summary>
	/// A square root keeps visuals modest: scale 2 draws about 1.41 times larger.
	/// </summary>
	public float GetVisualScale() { return Mathf.Sqrt(ScaleFactor); }
	public int GetFishPower() { return Config.GetFishPower(ScaleFactor); }
	
	private float GetPower() { return Config.Power * ScaleFactor; }
	public float GetMaxForce() { return 1.5f * GetPower(); }

	/// <summary>
	/// Example: Xp 10, BonusXP 0.5 and scale 1.4 give 10 * 1.5 * 1.4 = 21.
	/// </summary>
	public int GetXP() { return Mathf.RoundToInt(Config.Xp * (1 + BonusXP) * ScaleFactor); }
	public Inventory GetSellingPrice()
	{
		string lootId 	= Config.Value.LootId;
		float valueFactor = Config.Value.Amount * (1 + BonusValue);
		// Price grows with scale to the power 1.5: Amount 10, no bonus and scale 1.44 give 10 *
		// 1.728 = 17.28, which rounds to 17.
		int amount 		= Mathf.RoundToInt(valueFactor * Mathf.Pow(ScaleFactor, 1.5f));
		Inventory price = new Inventory(lootId, amount);
		return price;
	}

	public Inventory GetMaxSellingPrice()
	{
		string lootId 	= Config.GrownValue.LootId;
		float valueFactor = Config.GrownValue.Amount * (1 + BonusValue);
		int amount 		= Mathf.RoundToInt(valueFactor * Mathf.Pow(ScaleFactor, 1.5f));
		Inventory price = new Inventory(lootId, amount);
		return price;
	}

	public Inventory GetMuseumSellingPrice()
	{
		return GetSellingPrice();
	}


	public static FishProfile FromJsonData(Hashtable data)
	{
		if (data != null)
		{
			string fishId 			= JsonUtil.ExtractString	(data, "Id", 			string.Empty);
			FishConfig config       = Databases.FishDB.GetFishConfig(fishId);
			float scale        		= JsonUtil.ExtractFloat		(data, "ScaleFactor", 	1f);
			float valueFactor      	= JsonUtil.ExtractFloat		(data, "ValueFactor", 	0f, false);

			Timer lifetime       	= Timer.FromJsonData(JsonUtil.ExtractHashtable (data, "Lifetime", null));
			// A missing timer, or one with more than 240 remaining, is replaced with Timer(0); 240
			// is the top of the factory's random lifetime range.
			if (lifetime == null || lifetime.GetRemainingTime() > 240)
				lifetime = new Timer(0);

			return new FishProfile(config, scale, valueFactor, lifetime);
		}
		return null;
	}
	public Hashtable ToJsonData()
	{
		Hashtable table 		= new Hashtable();
		table["Id"] 			= Config.Id;
		table["ScaleFactor"] 	= ScaleFactor;
		// The value bonus is written only when positive; on reading, a missing key defaults to 0.
		if (BonusValue > 0)
			table["ValueFactor"] = BonusValue;
		table["Lifetime"] = Lifetime.ToJsonData();
		return table;
	}

	public int CompareTo(object obj)
	{
		FishProfile other = obj as FishProfile;
		if (GetRating() == other.GetRating())
		{
			return ScaleFactor.CompareTo(other.ScaleFactor);
		}
		else
		{
			// Ratings differ, so the enum value difference gives the order: the higher rating
			// sorts later.
			return GetRating() - other.GetRating();
		}
	}
}
