using System;
using System.Collections.Generic;

/// <summary>
/// Calls back each registered timer once it has run out, then forgets it. Kept across scene loads.
/// </summary>
public class TimerManager : AutoSingleton<TimerManager>
{
	private Dictionary<Timer, Action<Timer>> _timers = new Dictionary<Timer, Action<Timer>>();

	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void RegisterTimer(Timer timer, Action<Timer> onDone)
	{
		_timers[timer] = onDone;
	}

	public void UnregisterTimer(Timer timer)
	{
		_timers.Remove(timer);
	}

	private void Update()
	{
		// A copy, since a callback may register or unregister timers.
		foreach (KeyValuePair<Timer, Action<Timer>> entry in new List<KeyValuePair<Timer, Action<Timer>>>(_timers))
		{
			if (entry.Key.GetRemainingTime() <= 0f && _timers.ContainsKey(entry.Key))
			{
				_timers.Remove(entry.Key);
				entry.Value(entry.Key);
			}
		}
	}
}
