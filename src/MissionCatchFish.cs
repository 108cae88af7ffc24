/*
 * Counts caught fish toward Needed. Amount is the live count, and Completion is kept at Amount
 * divided by Needed through RefreshCompletion after each change. Subclasses reuse Increment and
 * RefreshCompletion with other filters or events.
 */
using System.Collections;
using UnityEngine;

public class MissionCatchFish : Mission
{
  public MissionCatchFish(MissionConfig config, float difficulty, int seed, float time, int needed, EventContextIncome context)
    : base(config, difficulty, seed, time, context)
  {
    this.Needed = needed;
  }

  public int Amount { get; protected set; }
  public int Needed { get; protected set; }

  protected override LocalizedText GetMissionDescription()
  {
    return new LocalizedText(Config.GetDescription(Needed), Needed);
  }

  public override LocalizedText GetDetailedProgression()
  {
    return new LocalizedText("txt_missionProgression", Amount, Needed);
  }

  public override void Setup(Hashtable data)
  {
    base.Setup(data);

    // Amount is not saved, so it is rebuilt from completion, to the nearest whole number, as the
    // saved float may fall just short (251 of 500 reads back as 250.99...).
    Amount = Mathf.RoundToInt(Completion * Needed);
  }

  protected override void Reset()
  {
    this.Amount = 0;
    RefreshCompletion();
  }

  protected override void RegisterEvents()
  {
    GameEvents.MessageEvent += OnMessage;
  }

  protected override void UnregisterEvents()
  {
    GameEvents.MessageEvent -= OnMessage;
  }

  protected virtual void OnMessage(Message m)
  {
    if (m is MessageCatchedEntity)
    {
      FishEntity e = m.To as FishEntity;
      // Only catches whose target is a FishEntity count, and counting stops at Needed.
      if (e != null && this.Amount < this.Needed)
      {
        Increment();
      }
    }
  }

  protected void Increment()
  {
    Amount++;
    // The update event is raised before RefreshCompletion, so listeners see the new Amount before
    // any completion event fires.
    OnChange();

    RefreshCompletion();
  }

  protected void RefreshCompletion()
  {
    // For example, 3 of 5 fish gives 0.6.
    Completion = (float)Amount / (float)Needed;
  }

  public override float GetProgress01()
  {
    // Once completed, this reports 1 without looking at Amount.
    if (IsCompleted)
      return 1f;
    else
      return Mathf.InverseLerp(0f, (float)this.Needed, this.Amount);
  }
}
