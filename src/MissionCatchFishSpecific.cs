/*
 * Asks for one particular fish at a minimum rating, so the constructor fixes Needed at 1. It saves
 * the fish id and the rating on top of the base fields. On restore, it keeps the constructor's
 * values when the saved ones are missing or don't resolve. It shows a fish card as its visual and
 * opens a fish popup as its action.
 */
using System;
using System.Collections;
using UnityEngine;

public class MissionCatchFishSpecific : MissionCatchFish
{
  public MissionCatchFishSpecific(MissionConfig config, float difficulty, int seed, float time, FishConfig fishConfig, Rating rating, EventContextIncome context)
    : base(config, difficulty, seed, time, 1, context)
  {
    Fish = fishConfig;
    this.Rating = rating;
  }

  public FishConfig Fish { get; private set; }
  public Rating Rating { get; private set; }

  public override void Setup(Hashtable data)
  {
    base.Setup(data);
    FishConfig fish = Databases.FishDB.GetFishConfig(JsonUtil.ExtractString(data, "FishId", string.Empty, true));
    // If the saved id doesn't resolve to a valid fish, the fish from the constructor is kept.
    if (fish.IsValid())
    {
      Fish = fish;
    }

    Rating rating = EnumUtil.Parse(JsonUtil.ExtractString(data, "FishRating", string.Empty, true), Rating.None, true);
    // A missing or unparsable rating reads as None, which leaves the constructor's rating in
    // place.
    if (rating != Rating.None)
    {
      this.Rating = rating;
    }
  }

  public override Hashtable ToJsonData()
  {
    Hashtable ht = base.ToJsonData();
    ht["FishId"] = Fish.Id;
    ht["FishRating"] = Rating.ToString();

    return ht;
  }

  public override GameObject GetVisual()
  {
    // use widget fish card + highlight
    WidgetFish widget = WidgetFish.Create(Fish, Player.Current.Bounties.IsBounty(this));
    widget.SetupRating(this.Rating);
    widget.SetupRarity(Fish.Rarity);
    return widget.gameObject;
  }

  public override LocalizedText GetName()
  {
    return new LocalizedText(Config.GetName(), new LocalizedText(Fish.GetName()));
  }

  protected override LocalizedText GetMissionDescription()
  {
    LocalizedText locText = new LocalizedText();
    // The extra rating text is added only for ratings above the lowest value. It uses a key tied
    // to this mission's Id first, then a key built from the mission type.
    if ((int)Rating > 0)
    {
      // "missionCatchFishSpecificDescrExtra"
      string key = "txt_" + Config.Id + "DescrExtra";
      if (!LocalizationManager.HasKey(key))
      {
        key = "txt_mission" + StringUtil.UppercaseFirst(Config.Type.ToString()) + "DescrExtra";
      }

      locText.Add(key, new object[] { Rating.GetTMProSprite() });
    }
    return new LocalizedText(Config.GetDescription(Needed), Needed, new LocalizedText(Fish.GetName()), locText);
  }

  public override bool HasAction()
  {
    return true;
  }

  public override void DoAction()
  {
    // The player's own profile for the fish is shown if one exists; otherwise the popup is built
    // from the fish config.
    FishProfile fp = Player.Current.FishBook.GetFishProfile(Fish.Id);

    if (fp != null)
    {
      AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(fp), PopupPriority.immediate);
    }
    else
    {
      AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(Fish), PopupPriority.immediate);
    }
  }

  protected override void OnMessage(Message m)
  {
    if (m is MessageCatchedEntity)
    {
      FishEntity e = m.To as FishEntity;
      if (e != null)
      {
        // The fish must match by id and also reach the minimum rating; a higher rating counts as
        // well.
        if (e.Profile.Config.Id == Fish.Id && e.Profile.GetRating() >= Rating)
        {
          Increment();
        }
      }
    }
  }

  protected override float GetDifficulty()
  {
    // This returns the stored difficulty, as the base does, instead of deriving it from rating or
    // rarity the way the sibling missions do.
    return _difficulty;
  }

  public void ShowFishDetails(FishConfig fish)
  {
    // This works like DoAction but takes the fish to show as an argument and uses normal popup
    // priority.
    FishProfile fp = Player.Current.FishBook.GetFishProfile(fish);

    if (fp != null)
    {
      AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(fp), PopupPriority.normal);
    }
    else
    {
      AutoSingleton<PopupManager>.Instance.Push(PopupFish.Create(fish), PopupPriority.normal);
    }
  }

  public override GameParams GetGameParams()
  {
    GameParams gameParams = base.GetGameParams();

    // Needed is 1 here, so one matching fish is requested.
    for (int i = 0; i < Needed; ++i)
    {
      gameParams.AddFish(Fish, this.Rating);
    }

    return gameParams;
  }
}
