using System;
using UnityEngine;

/// <summary>
/// The session's clock: the offset (in seconds) that brings the special fish's time of day.
/// </summary>
public class TimeOfDayManager : MonoBehaviour
{
	public double TimeOffset
	{
		get; private set;
	}

	public void Setup(GameParams gameParams)
	{
		TimeOffset = gameParams.GetTimeOffset(DateTime.UtcNow);
	}
}
