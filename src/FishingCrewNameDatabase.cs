/*
 * Loads a tab-separated list of crew names from config text and hands out one at random on
 * request.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishingCrewNameDatabase : IDatabase
{
    List<string> _names;

    public string GetConfigName() {
        return "FishingCrewNames";
    }

    public void ParseConfig(string config) {
        _names = new List<string>();
        var data = new CSVData(config, '\t');
        for (int i = 0; i < data.Count; i++) {
            string name = data.GetString(i, "Name");
            // Rows with an empty Name are skipped.
            if (name != string.Empty) {
                _names.Add(name);
            }
        }
    }

    public string GetRandomFishingCrewName() {
        if (_names != null && _names.Count > 0) {
            return _names[UnityEngine.Random.Range(0, _names.Count)];
        }
        // Before parsing, or when no names were loaded, a fixed placeholder string is returned.
        return "fishingcrewname";
    }
}
