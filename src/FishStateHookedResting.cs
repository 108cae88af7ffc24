/*
 * Resting half of the hooked cycle: it drops steering and sets the fish passive for a span scaled
 * by RestTime, then returns to fighting. OnExit clears passive whichever state comes next.
 */
using UnityEngine;

public class FishStateHookedResting : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateHookedResting();
	
	private const string _idea = "hookedResting";

	public FishStateHookedResting() : base() {}
	
	public override void OnEnter(FishEntity fish)
	{
		fish.Steering.ClearBehaviors();
		fish.SetPassive(true);
		fish.Brain.Remember(_idea, RandomUtil.Around(1, 0.5f) * fish.Config.Species.RestTime);
	}
	
	public override void OnExecute(FishEntity fish)
	{
		if (fish.Brain.Forgot(_idea))
		{
			fish.Think("fight!");
			fish.SM.ChangeState(FishStateHookedFighting.Instance);
		}
	}

	public override void OnExit(FishEntity fish)
	{
		fish.SetPassive(false);
	}
}
