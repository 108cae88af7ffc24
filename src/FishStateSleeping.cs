/*
 * Idle state with no steering and the normal texture. Each tick carries a small chance of waking
 * into wander. A loud splash within hearing range, or any collision with this fish, wakes it at
 * once.
 */
using UnityEngine;

public class FishStateSleeping : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateSleeping();

	public FishStateSleeping() : base() {}

	public override void OnEnter(FishEntity fish)
	{
		fish.Think("zzz");
		fish.Steering.SetBehaviors(FishSteeringBehavior.None);
		fish.Animator.SwapToNormalTexture();
	}

	public override void OnExecute(FishEntity fish)
	{
		//One chance to wake up every now and then
		if (Random.value < 0.005f)
		{
			fish.Think("yawn");
			fish.SM.ChangeState(FishStateWander.Instance);
		}
	}

	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
        MessageSplash splash = message as MessageSplash;
        // Uses the same splash threshold as the global state, but only hearing range is required.
        if (splash != null &&
			splash.Transition == MessageSplash.WaterTransition.Enter &&
			splash.Velocity.magnitude > 1f &&
			fish.InHearingRange(message.From.Position))
		{
			fish.Think("wot");
			fish.SM.ChangeState(FishStateWander.Instance);
			return true;
		}

		if (message is MessageEntityCollision && message.To == fish)
		{
			fish.Think("zzz what?");
			fish.SM.ChangeState(FishStateWander.Instance);
			return true;
		}
		return false;
	}
}
