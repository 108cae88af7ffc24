using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A reward of an amount of loot, added to the player's wallet under its income context when
/// redeemed. Its texts use the loot's keys: "txt_" + lootId, and "txt_" + lootId + "Descr".
/// </summary>
public class LootReward : IReward
{
	private string _id;

	private EventContext _context;

	/// <summary>
	/// id is the reward's id (empty for rewards not defined in the key-value table).
	/// </summary>
	public LootReward(Inventory inventory, string id, EventContext context)
	{
		Inventory = inventory;
		_id = id;
		_context = context;
	}

	public Inventory Inventory { get; private set; }

	public List<IReward> Redeem()
	{
		Player.Current.Loot.AddLoot(Inventory.LootId, Inventory.Amount, _context);
		return new List<IReward> { this };
	}

	public string GetId()
	{
		return _id;
	}

	public int GetCount()
	{
		return Inventory.Amount;
	}

	/// <summary>
	/// The wallet has no cap.
	/// </summary>
	public bool IsFull()
	{
		return false;
	}

	public bool CanUse()
	{
		return Databases.LootDB.GetLootConfig(Inventory.LootId).IsValid();
	}

	/// <summary>
	/// Loot goes to the player's own wallet; it is not an item the player uses.
	/// </summary>
	public bool IsUserReward()
	{
		return false;
	}

	/// <summary>
	/// The wallet is shared by every world.
	/// </summary>
	public bool IsUsableInWorld(string worldId)
	{
		return true;
	}

	public int GetLevelRequired()
	{
		return 0;
	}

	public LocalizedText GetWarningMessage()
	{
		return LocalizedText.Empty;
	}

	public LocalizedText GetTitle()
	{
		return new LocalizedText("txt_" + Inventory.LootId);
	}

	public LocalizedText GetSubTitle()
	{
		return new LocalizedText("{0}", Inventory.Amount);
	}

	public LocalizedText GetDescription()
	{
		return new LocalizedText("txt_" + Inventory.LootId + "Descr", Inventory.Amount);
	}

	public LocalizedText GetCaption()
	{
		return new LocalizedText("{0}{1}", Inventory.Amount, InlineSpriteHelper.GetTMProSprite(Inventory.LootId));
	}

	public LocalizedText GetActionCaption()
	{
		return LocalizedText.Empty;
	}

	public string GetIcon()
	{
		return "icon" + StringUtil.UppercaseFirst(Inventory.LootId);
	}

	public GameObject GetCompactDescription()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetDarkCompactDescription()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetCompactView()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetDarkCompactView()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetExtendedView()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetPreviewView()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public GameObject GetVisual()
	{
		return ImageHelper.CreateImage(GetIcon(), ImageHelper.FailMode.useDefault);
	}

	public bool HasAction()
	{
		return false;
	}

	public void DoAction()
	{
		Debug.LogWarning("No action for this reward");
	}

	/// <summary>
	/// What the reward is worth: its loot.
	/// </summary>
	public Price GetPrice()
	{
		return new Price(Inventory);
	}

	public List<IReward> GetPotentialRewards()
	{
		return new List<IReward> { this };
	}
}
