/*
 * Counts catches whose profile rating is at or above Rating. The reward difficulty spans D to S,
 * and GetGameParams asks for Needed fish with that rating.
 */
using UnityEngine;

public class MissionCatchFishRating : MissionCatchFish
{
  public MissionCatchFishRating(MissionConfig config, float difficulty, int seed, float time, Rating rating, int amount, EventContextIncome context)
    : base(config, difficulty, seed, time, amount, context)
  {
    this.Rating = rating;
  }

  public Rating Rating { get; private set; }

  public override GameObject GetVisual()
  {
    // The icon name is built from the rating name with its first letter uppercased. If no such
    // image exists, the default image is used.
    return ImageHelper.CreateImage("missionCatchFishRating" + StringUtil.UppercaseFirst(Rating.ToString()) + "Icon", ImageHelper.FailMode.useDefault);
  }

  protected override LocalizedText GetMissionDescription()
  {
    return new LocalizedText(Config.GetDescription(Needed), Needed, Rating.GetTMProSprite());
  }

  protected override void OnMessage(Message m)
  {
    if (m is MessageCatchedEntity)
    {
      FishEntity e = m.To as FishEntity;
      if (e != null)
      {
        // Higher ratings also count, since the check uses >=.
        if (e.Profile.GetRating() >= Rating)
        {
          Increment();
        }
      }
    }
  }

  protected override float GetDifficulty()
  {
    // D maps to 0 and S maps to 1.
    return Mathf.InverseLerp((int)Rating.D, (int)Rating.S, (int)Rating);
  }

  public override GameParams GetGameParams()
  {
    GameParams gameParams = base.GetGameParams();

    for (int i = 0; i < Needed; ++i)
    {
      gameParams.AddFish(this.Rating);
    }

    return gameParams;
  }
}
