using UnityEngine;

/// <summary>
/// An inclusive range of whole amounts that a difficulty from 0 to 1 picks within.
/// </summary>
public struct MissionRange
{
	public int Min;
	public int Max;

	public MissionRange(int min, int max)
	{
		Min = min;
		Max = max;
	}

	/// <summary>
	/// Example: 10 to 50 at 0.5 gives 30.
	/// </summary>
	public int GetValue01(float difficulty)
	{
		return Mathf.RoundToInt(Mathf.Lerp(Min, Max, difficulty));
	}
}
