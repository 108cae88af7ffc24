/*
 * While hooked, the fish alternates between this state and resting. Here it flees from the fisher
 * at top urgency for a span scaled by the species FightTime, then rests. Entry and exit send
 * MessageFishFight with true and false so listeners see when the fight starts and ends.
 */
using UnityEngine;

public class FishStateHookedFighting : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateHookedFighting();

	private const string _idea = "hookedFighting";

	public FishStateHookedFighting() : base() {}

	public override void OnEnter(FishEntity fish)
	{
		// Requires a bitten hook on entry, since its Fisher becomes the flee target.
		fish.SetTarget(fish.GetBitHook().Fisher);
		fish.Steering.SetBehaviors(FishSteeringBehavior.Flee);
		fish.Steering.SetFleeUrgency(Urgency.Top);
		fish.Brain.Remember(_idea, RandomUtil.Around(1, 0.5f) * fish.Config.Species.FightTime);

		if (fish.Animator != null)
		{
			fish.Animator.SetForceMaxAnimationSpeed(true);
		}
		Message.Send(new MessageFishFight(fish, null, true));
		fish.Animator.SwapToDisturbedTexture();
	}
	
	public override void OnExecute(FishEntity fish)
	{
		if (fish.Brain.Forgot(_idea))
		{
			fish.Think("phew...");
			fish.SM.ChangeState(FishStateHookedResting.Instance);
		}
	}

	public override void OnExit(FishEntity fish)
	{
		if (fish.Animator != null)
		{
			fish.Animator.SetForceMaxAnimationSpeed(false);
		}
		Message.Send(new MessageFishFight(fish, null, false));
	}
}
