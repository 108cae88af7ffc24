/*
 * A catch mission that must be finished within ThrowLimit casts. Each MessageLineCast counts one
 * cast. On a miss or a broken line, the attempt resets when the casts left can no longer bring in
 * the fish still needed.
 */
using System.Collections;
using UnityEngine;

public class MissionCatchFishMaxThrow : MissionCatchFish
{
  public MissionCatchFishMaxThrow(MissionConfig config, float difficulty, int seed, float time, int needed, int limit, EventContextIncome context)
    : base(config, difficulty, seed, time, needed, context)
  {
    this.ThrowLimit = limit;
  }

  public int ThrowCount { get; protected set; }
  public int ThrowLimit { get; protected set; }

  protected override LocalizedText GetMissionDescription()
  {
    return new LocalizedText(Config.GetDescription(Needed), Needed, ThrowLimit);
  }

  public override LocalizedText GetFailureDescription()
  {
    return new LocalizedText("txt_missionCatchFishMaxThrowFail", GetTriesLeft());
  }

  public override void Setup(Hashtable data)
  {
    base.Setup(data);

    // ThrowCount is not saved, so it is estimated from completion: a completion of 0.5 with a
    // limit of 6 gives 3.
    ThrowCount = Mathf.FloorToInt(Completion * ThrowLimit);
  }

  private int GetTriesLeft()
  {
    return ThrowLimit - ThrowCount;
  }

  protected override void Reset()
  {
    ThrowCount = 0;

    // The base reset sets Amount to 0 and recomputes completion, so both counters restart
    // together.
    base.Reset();
  }

  protected override void OnMessage(Message m)
  {
    // The base handler counts catches first, so Amount is already up to date before the cast and
    // miss checks below.
    base.OnMessage(m);

    if (m is MessageLineCast)
    {
      if (ThrowCount < ThrowLimit)
      {
        ThrowCount++;
        OnChange();
      }
    }
    else if (m is MessageCatchNothing || m is MessageLineBreak)
    {
      // Spare casts used (casts minus catches) have gone past the allowed spare (limit minus
      // needed). Example: limit 5, needed 3; after 3 misses, 3 > 2, so the attempt resets.
      if (ThrowCount - Amount > ThrowLimit - Needed) // Impossible to catch enough fish
      {
        // This keeps a completed mission from being reset by a later miss.
        if (Amount < Needed)
        {
          Reset();
        }
      }
    }
  }
}
