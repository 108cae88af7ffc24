/*
 * MissionConfig holds one mission row, and MissionDatabase parses tab-separated text into configs
 * keyed by Id. Only enabled rows with a non-empty Id are kept. The optional Amount, Rarity and
 * Rating columns go into the Data hashtable. LocationId is resolved with a "world" prefix, and
 * each location's missions get an Index counting from 0 in row order. Lookups of unknown ids log
 * an error and return MissionConfig.Invalid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public struct MissionConfig
{
  /// <summary>
  /// IsValid compares only Id with this sentinel's Id.
  /// </summary>
  public static MissionConfig Invalid = new MissionConfig { Id = "invalid" };

  public string Id;
  public MissionType Type;
  public Hashtable Data;
  public LocationConfig Location;
  public int Index;
  public bool SingleSession;
  public string RewardId;
  public string LootId;
  public int LootMin;
  public int LootMax;

  public string GetName()
  {
    // "txt_missionCatchFishTitle"
    string key = "txt_" + Id + "Title";
    // A title key specific to this Id is tried first. Without it, the key falls back to
    // "txt_mission", then the type name with its first letter uppercased, then "Title".
    if (!LocalizationManager.HasKey(key))
    {
      key = "txt_mission" + StringUtil.UppercaseFirst(Type.ToString()) + "Title";
    }

    return key;
  }

  public string GetDescription()
  {
    // Passing 0 always picks the singular fallback key.
    return GetDescription(0);
  }

  public string GetDescription(int count)
  {
    // "txt_missionCatchFishDescr"
    string key = "txt_" + Id + "Descr";
    if (!LocalizationManager.HasKey(key))
    {
      // A count above 1 picks the plural key: a count of 3 gives "...PluralDescr", while 0 or 1
      // gives "...Descr".
      key = "txt_mission" + StringUtil.UppercaseFirst(Type.ToString()) + (count > 1 ? "PluralDescr" : "Descr");
    }
    return key;
  }

  private string GetIconSpritePath()
  {
    return Id + "Icon";
  }

  public GameObject GetVisual()
  {
    // FailMode.nothing lets a missing per-Id icon return null, so the type icon can be tried next,
    // with the default image as the last resort.
    GameObject icon = ImageHelper.CreateImage(GetIconSpritePath(), ImageHelper.FailMode.nothing);
    if (icon == null)
    {
      icon = ImageHelper.CreateImage("mission" + StringUtil.UppercaseFirst(Type.ToString()) + "Icon", ImageHelper.FailMode.useDefault);
    }

    return icon;
  }

  public bool IsValid() { return Id != Invalid.Id; }
}

public class MissionDatabase : IDatabase
{
  private Dictionary<string, MissionConfig> _missionDatabase = new Dictionary<string, MissionConfig>();

  public string GetConfigName()
  {
    return "Mission";
  }

  public void ParseConfig(string config)
  {
    // A fresh dictionary means a re-parse replaces all earlier configs.
    _missionDatabase = new Dictionary<string, MissionConfig>();
    CSVData csv = new CSVData(config, '\t');
    // Create Missions based on locations
    Dictionary<string, int> locationIndexes = new Dictionary<string, int>();
    for (int i = 0; i < csv.Count; i++)
    {
      bool enabled = csv.GetBool(i, "Enabled");
      if (enabled)
      {
        string missionId = csv.GetString(i, "Id");
        if (missionId != string.Empty)
        {
          MissionConfig missionConfig = new MissionConfig
          {
            Id = missionId,
            Type = EnumUtil.Parse(csv.GetString(i, "Type"), MissionType.invalid, true),
            SingleSession = csv.GetBool(i, "SingleSession"),
            RewardId = csv.GetString(i, "RewardId"),
            LootId = csv.GetString(i, "LootId"),
            LootMin = csv.GetInt(i, "LootMin"),
            LootMax = csv.GetInt(i, "LootMax")
          };

          Hashtable data = new Hashtable();

          int amount = csv.TryGetInt(i, "Amount", -1);
          // -1 marks a missing column, so the key is left out of Data and factories use their own
          // defaults.
          if (amount != -1) { data["Amount"] = amount; }

          int rarity = csv.TryGetInt(i, "Rarity", -1);
          if (rarity != -1) { data["Rarity"] = rarity; }

          string rating = csv.GetString(i, "Rating");
          if (!string.IsNullOrEmpty(rating))
          {
            data["Rating"] = rating;
          }
          missionConfig.Data = data;

          string location = csv.GetString(i, "LocationId");
          if (!string.IsNullOrEmpty(location))
          {
            // The LocationId column holds only the part after the "world" prefix.
            missionConfig.Location = Databases.LocationDB.GetLocationConfig("world" + location);
            if (missionConfig.Location.IsValid())
            {
              if (locationIndexes.ContainsKey(missionConfig.Location.Id))
              {
                // Row order sets the index: the first mission at a location gets 0, the next 1,
                // and so on. Missions without a valid location keep the default Index of 0.
                locationIndexes[missionConfig.Location.Id]++;
              }
              else
              {
                locationIndexes.Add(missionConfig.Location.Id, 0);
              }

              missionConfig.Index = locationIndexes[missionConfig.Location.Id];
            }
          }
          else
          {
            missionConfig.Location = LocationConfig.Invalid;
          }

          // If an Id appears twice, the later row replaces the earlier one, but the location
          // counter has already moved on for both.
          _missionDatabase[missionId] = missionConfig;
        }
      }
    }
  }

  public IEnumerable<MissionConfig> GetMissionConfigs()
  {
    return _missionDatabase.Values;
  }

  public List<MissionConfig> GetLocationMissionConfigs(LocationConfig lc)
  {
    List<MissionConfig> missionConfigs = new List<MissionConfig>();

    foreach (MissionConfig mc in GetMissionConfigs())
    {
      // Locations are matched by Id only.
      if (mc.Location.Id == lc.Id)
      {
        missionConfigs.Add(mc);
      }
    }

    return missionConfigs;
  }

  public MissionConfig GetMissionConfig(string missionId)
  {
    if (_missionDatabase.ContainsKey(missionId))
    {
      return _missionDatabase[missionId];
    }

    Debug.LogError("Mission Database doesn't have configuration for missionId: " + missionId);
    return MissionConfig.Invalid;
  }
}
