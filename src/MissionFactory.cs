/*
 * Maps each MissionType to a factory found by reflection under the name "Mission" + type +
 * "Factory". The map is built on the first Create call. One Create builds a new mission from a
 * config, and the other restores one from a saved Hashtable whose Id picks the type. Both return
 * null with a warning when the config or factory can't be found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionFactory
{
  private static Dictionary<MissionType, IMissionFactory> _missionFactories;

  public static Mission CreateBounty()
  {
    // Bounties get their own income context; other missions default to EventContextIncomeMission.
    return Create(Databases.MissionDB.GetMissionConfig("missionBounty"), new EventContextIncomeBounty());
  }

  public static Mission Create(MissionConfig config, EventContextIncome context = null)
  {
    // The factory map is built on first use.
    if (_missionFactories == null) SetupFactories();

    if (context == null)
    {
      context = new EventContextIncomeMission();
    }

    if (_missionFactories.ContainsKey(config.Type))
    {
      return _missionFactories[config.Type].Create(config, context);
    }

    Debug.LogWarning(string.Format("Unable to find factory {0} to create mission : {1}", "Mission" + StringUtil.UppercaseFirst(config.Type.ToString()) + "Factory", config.Id));
    return null;
  }

  public static Mission Create(Hashtable ht, EventContextIncome context = null)
  {
    if (_missionFactories == null) SetupFactories();

    if (context == null)
    {
      context = new EventContextIncomeMission();
    }

    // The saved Id is used only to choose the factory; the factory rebuilds the mission from the
    // whole hashtable.
    MissionConfig config = Databases.MissionDB.GetMissionConfig(JsonUtil.ExtractString(ht, "Id", string.Empty, true));
    if (!config.IsValid())
    {
      Debug.LogWarning("Mission id was not found is database : " + config.Id);
      return null;
    }

    if (_missionFactories.ContainsKey(config.Type))
    {
      return _missionFactories[config.Type].Create(ht, context);
    }

    Debug.LogWarning("Unable to find factory to create mission : " + config.Id);
    return null;
  }

  private static void SetupFactories()
  {
    _missionFactories = new Dictionary<MissionType, IMissionFactory>();

    MissionType[] missionTypes = (MissionType[])Enum.GetValues(typeof(MissionType));
    foreach (MissionType missionType in missionTypes)
    {
      if (missionType != MissionType.invalid)
      {
        // A type name without a namespace is looked up by Type.GetType in the calling assembly.
        // For example, a type named catchFish looks for "MissionCatchFishFactory".
        Type factoryType = Type.GetType("Mission" + StringUtil.UppercaseFirst(missionType.ToString()) + "Factory");
        if (factoryType != null)
        {
          // Activator.CreateInstance needs a public parameterless constructor. A type that exists
          // but doesn't implement IMissionFactory is skipped without a warning.
          object factory = Activator.CreateInstance(factoryType);
          if (factory != null && factory is IMissionFactory)
          {
            IMissionFactory missionFactory = (IMissionFactory)factory;
            _missionFactories.Add(missionType, missionFactory);
          }
        }
        else
        {
          Debug.LogWarning(string.Format("Unable to find Factory for missions type : {0}", missionType));
        }
      }
    }
  }
}
