using UnityEngine;

/// <summary>
/// A wait measured on Time.realtimeSinceStartup, so time scale does not stretch it.
/// </summary>
public class RealtimeDuration
{
	private float _endTime;

	public RealtimeDuration(float seconds)
	{
		_endTime = Time.realtimeSinceStartup + seconds;
	}

	public bool IsDone()
	{
		return Time.realtimeSinceStartup >= _endTime;
	}
}
