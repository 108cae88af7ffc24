/*
 * Progress here is money earned from selling fish or sending them to the museum, capped at Needed,
 * in place of a catch count. The description shows the target next to the loot sprite of the
 * location's world.
 */
using UnityEngine;

public class MissionSellFishAmount : MissionCatchFish
{
  public MissionSellFishAmount(MissionConfig config, float difficulty, int seed, float time, int needed, EventContextIncome context)
    : base(config, difficulty, seed, time, needed, context) { }

  protected override void RegisterEvents()
  {
    GameEvents.FishSoldEvent += OnFishSold;
    GameEvents.FishSentToMuseumEvent += OnFishSentToMuseum;
  }

  protected override void UnregisterEvents()
  {
    GameEvents.FishSoldEvent -= OnFishSold;
    GameEvents.FishSentToMuseumEvent -= OnFishSentToMuseum;
  }

  protected override LocalizedText GetMissionDescription()
  {
    WorldConfig world = Databases.WorldDB.GetWorldConfig(Config.Location.WorldId);
    LocalizedText lootText = new LocalizedText("{0}{1}",
      Needed,
      InlineSpriteHelper.GetTMProSprite(world.LootId)
    );
    return new LocalizedText(Config.GetDescription(), lootText);
  }

  private void OnFishSold(FishProfile fp)
  {
    AddAmount(fp.GetSellingPrice().Amount);
  }

  private void OnAquariumFishSold(FishProfile fp)
  {
    OnFishSold(fp);
  }

  private void OnFishSentToMuseum(FishProfile fp)
  {
    AddAmount(fp.GetMuseumSellingPrice().Amount);
  }

  private void AddAmount(int amount)
  {
    if (Amount < Needed)
    {
      // The cap keeps Amount at Needed or below: with Amount 80, Needed 100 and a sale worth 50,
      // Amount becomes 100.
      Amount = Mathf.Min(Needed, Amount + amount);

      OnChange();

      RefreshCompletion();
    }
  }
}
