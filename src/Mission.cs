/*
 * Base for a trackable goal: it holds the config, difficulty, seed, time limit and a completion
 * fraction, saves them to a Hashtable, rebuilds them in Setup, and raises GameEvents on update,
 * completion, claim and failure. Subclasses hook their handlers into RegisterEvents and
 * UnregisterEvents, which Start and Stop call. Those handlers then move Completion forward and
 * supply the progress text and GetProgress01. A mission can be claimed once, and only after it is
 * completed. CompareTo puts claimable missions first, then unclaimed ones before claimed ones,
 * then sorts by config index.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class Mission : IComparable
{
  protected int _seed;
  private float _completion;
  protected float _difficulty;
  private EventContextIncome _eventContextIncome;

  public Mission(MissionConfig config, float difficulty, int seed, float time, EventContextIncome context)
  {
    Config = config;
    _difficulty = difficulty;
    _seed = seed;
    Time = time;
    _eventContextIncome = context;
  }

  public MissionConfig Config { get; private set; }
  public float ElapsedTime { get; set; }
  protected float Completion
  {
    get { return _completion; }
    set
    {
      // The cap at 1 is used only for the comparison. An update whose capped value equals the
      // stored one is ignored, so setting 1 again on a completed mission raises no second
      // completion event.
      float val = Mathf.Min(value, 1);
      if (val != _completion && _completion <= 1)
      {
        _completion = value;
        if (IsCompleted)
          GameEvents.OnMissionCompleted(this);
      }
    }
  }
  /// <summary>
  /// Completion counts as done at 1 or above, so a completion of exactly 1.0 finishes the mission.
  /// </summary>
  public bool IsCompleted { get { return _completion >= 1; } }
  public bool IsClaimed { get; private set; }
  public bool IsNew { get; set; }
  public float Time { get; private set; }

  // Action
  public virtual bool HasAction() { return false; }
  public virtual void DoAction() { Debug.LogWarning("No action for this mission"); }

  // Visual
  public virtual bool ShowProgress() { return true; }
  public virtual GameObject GetVisual() { return Config.GetVisual(); }
  public virtual LocalizedText GetName() { return new LocalizedText(Config.GetName()); }

  // Progression
  public LocalizedText GetDescription() { return new LocalizedText("{0} {1}", GetMissionDescription(), GetTimeDescription()); }
  public virtual LocalizedText GetFailureDescription() { return LocalizedText.Empty; }
  public abstract LocalizedText GetDetailedProgression();

  protected virtual LocalizedText GetMissionDescription()
  {
    return new LocalizedText(Config.GetDescription());
  }

  private LocalizedText GetTimeDescription()
  {
    LocalizedText text = new LocalizedText();
    // When Time is 0 or less the text stays empty, so GetDescription shows only the mission part.
    if (Time > 0)
    {
      text.Add("txt_missionTimeDescr", new object[] { TimeUtil.FormatBuilder(Time, 2) });
    }
    return text;
  }

  public LocalizedText GetProgressDescription()
  {
    return IsCompleted
      ? new LocalizedText("txt_missionCompleted")
      : GetDetailedProgression();
  }

  public abstract float GetProgress01();

  protected virtual float GetDifficulty() { return _difficulty; }

  public virtual void Setup(Hashtable data)
  {
    // Missing keys fall back to defaults, and IsNew defaults to true. An unknown Id makes the
    // lookup log an error and return MissionConfig.Invalid.
    string missionId = JsonUtil.ExtractString(data, "Id", "Invalid", true);
    Config = Databases.MissionDB.GetMissionConfig(missionId);

    _difficulty = JsonUtil.ExtractFloat(data, "Difficulty", 0);
    _seed = JsonUtil.ExtractInt(data, "Seed", 0);
    _completion = JsonUtil.ExtractFloat(data, "Completion", 0);
    Time = JsonUtil.ExtractFloat(data, "Time", 0);
    IsClaimed = JsonUtil.ExtractBool(data, "IsClaimed", false);
    IsNew = JsonUtil.ExtractBool(data, "IsNew", true);
  }

  public virtual Hashtable ToJsonData()
  {
    // These keys match the ones Setup reads, so a saved mission restores the same fields.
    // ElapsedTime is not written.
    return new Hashtable
    {
      { "Id", Config.Id },
      { "Completion", _completion },
      { "Seed", _seed },
      { "Difficulty", _difficulty },
      { "Time", Time },
      { "IsClaimed", IsClaimed },
      { "IsNew", IsNew}
    };
  }

  protected virtual void Reset() { }

  #region Events
  public void Start()
  {
    RegisterEvents();
  }

  public void Stop()
  {
    // Handlers are removed before any reset, so the progress change from Reset can't feed back
    // into this mission's own handlers. A single-session mission that is still unfinished loses
    // its progress when it stops.
    UnregisterEvents();

    if (Config.SingleSession && !IsCompleted)
    {
      Reset();
    }
  }

  protected abstract void RegisterEvents();
  protected abstract void UnregisterEvents();
  #endregion

  public virtual GameParams GetGameParams()
  {
    return new GameParams(Config.Location);
  }

  public bool Claim()
  {
    // Returns true only on the first claim after completion. Later calls, and calls before
    // completion, return false and raise no event.
    if (IsCompleted && !IsClaimed)
    {
      IsClaimed = true;

      GameEvents.OnMissionClaimed(this);

      return true;
    }

    return false;
  }

  /// <summary>
  /// Squaring the difficulty weights rewards toward the low end. Example: a difficulty of 0.5 gives
  /// a weight of 0.25; with LootMin 10 and LootMax 50, that is 20.
  /// </summary>
  public virtual IReward GetReward()
  {
    float difficulty = GetDifficulty();

    float weight01 = Mathf.Pow(difficulty, 2);
    float loot = Mathf.Lerp(Config.LootMin, Config.LootMax, weight01);
    // Flooring drops any fraction: a loot value of 20.9 gives 20.
    int amount = Mathf.FloorToInt(loot);

    return new LootReward(new Inventory(Config.LootId, amount), string.Empty, _eventContextIncome);
  }

  public void Fail()
  {
    GameEvents.OnMissionFailed(this);
  }

  protected void OnChange()
  {
    GameEvents.OnMissionUpdated(this);
  }

  // Debug
  public void ForceComplete()
  {
    if (AutoSingleton<CheatsManager>.Instance.Missions.Enabled)
    {
      // Writing the field directly skips the Completion setter, so OnMissionCompleted is not
      // raised. Claim still raises OnMissionClaimed.
      _completion = 1;
      Claim();
    }
  }


  #region IComparable

  public int CompareTo(object obj)
  {
    // obj is expected to be another Mission.
    Mission other = obj as Mission;

    bool thisClaimable = IsCompleted && !IsClaimed;
    bool otherClaimable = other.IsCompleted && !other.IsClaimed;

    // The operands are reversed so true sorts before false, which puts claimable missions first.
    // The next step keeps its normal order, so unclaimed missions come before claimed ones, and
    // ties are settled by Config.Index.
    int comparison = otherClaimable.CompareTo(thisClaimable);
    if (comparison == 0)
    {
      comparison = IsClaimed.CompareTo(other.IsClaimed);
      if (comparison == 0)
      {
        comparison = Config.Index.CompareTo(other.Config.Index);
      }
    }

    return comparison;
  }

  #endregion
}
