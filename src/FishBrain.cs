using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fish's short memory: an idea is remembered for some game seconds, then forgotten.
/// </summary>
public class FishBrain
{
	private Dictionary<string, float> _forgetTimes = new Dictionary<string, float>();

	public void Remember(string idea, float seconds)
	{
		_forgetTimes[idea] = Time.time + seconds;
	}

	/// <summary>
	/// True once the time has passed, or when the idea was never remembered.
	/// </summary>
	public bool Forgot(string idea)
	{
		float forgetTime;
		return !_forgetTimes.TryGetValue(idea, out forgetTime) || Time.time >= forgetTime;
	}
}
