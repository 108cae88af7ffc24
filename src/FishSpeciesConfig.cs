/*
 * Per-species behaviour tuning that fish states read for ranges, timings, depth and food. IsValid
 * compares Id against the Invalid sentinel's "invalid" id.
 */
using UnityEngine;

[System.Serializable]
public struct FishSpeciesConfig
{
	public string	Id;
	public float	Curiosity;
	public float 	DangerRange;
	public float	VisualRange;
	public float	HearingRange;
	public float 	FleeTime;
	public float	RestTime;
	public float	FightTime;
	public float 	FavDepth;
	public FoodType FavFood;

	public bool IsValid() { return Id != Invalid.Id; }
	public static FishSpeciesConfig Invalid = new FishSpeciesConfig(){Id = "invalid"};
}
