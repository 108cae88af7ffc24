/*
 * Tracks the missions active in a session. StartMissions starts the current location's missions
 * and the current bounties and keeps them in a list. A mission is stopped and dropped as soon as
 * MissionCompletedEvent reports it. StopMissions, which also runs on destroy, stops whatever is
 * left.
 */
using System;
using System.Collections.Generic;


using UnityEngine;

public class MissionManager : AutoSingleton<MissionManager>
{
  private List<Mission> _currentMissions;

  protected override void OnAwake()
  {
    _currentMissions = new List<Mission>();

    base.OnAwake();
  }

  void OnEnable()
  {
    GameEvents.MissionCompletedEvent += OnMissionCompleted;
  }

  void OnDisable()
  {
    GameEvents.MissionCompletedEvent -= OnMissionCompleted;
  }

  protected override void OnDestroy()
  {
    StopMissions();

    base.OnDestroy();
  }

  public void StartMissions(LocationConfig lc)
  {
    foreach (Mission mission in Player.Current.Progress.GetMissions(lc))
    {
      mission.Start();
      _currentMissions.Add(mission);
    }

    foreach (Mission mission in Player.Current.Bounties.GetCurrentBounties())
    {
      mission.Start();
      _currentMissions.Add(mission);
    }

    GameEvents.OnMissionsStarted(lc);
  }

  public void StopMissions()
  {
    // Each pass removes the first entry, so the loop ends when the list is empty.
    while (_currentMissions.Count > 0)
    {
      StopMission(_currentMissions[0]);
    }
  }

  void StopMission(Mission mission)
  {
    if (_currentMissions.Contains(mission))
    {
      mission.Stop();
      _currentMissions.Remove(mission);
    }
  }

  private void OnMissionCompleted(Mission mission)
  {
    // Stopping a completed mission unregisters its handlers, so it counts nothing more.
    StopMission(mission);
  }
}
