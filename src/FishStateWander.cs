/*
 * Default free-swimming state: wander with obstacle and surface avoidance, and the normal texture.
 * Per-tick work is empty, so most reactions come from the global state. Its own handler makes the
 * fish flee at mid urgency when another fish, one it can't bite, bites a hook in view.
 */
using UnityEngine;

public class FishStateWander	:	State<FishEntity>
{
    // This is the behavior when the fish is unaware of a target.
    public static State<FishEntity> Instance = new FishStateWander();

	public FishStateWander() : base() {}

	public override void OnEnter(FishEntity fish)
	{
		fish.Steering.SetBehaviors(FishSteeringBehavior.Wander | FishSteeringBehavior.Avoid | FishSteeringBehavior.AvoidSurface);
		if (fish.Animator != null)
		{
			fish.Animator.SwapToNormalTexture();
		}
	}
	
	public override void OnExecute(FishEntity fish)
	{}
	
	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
		if (message is MessageFishBite && message.To is HookEntity)
		{
			FishEntity biter = message.From as FishEntity;

            // Both conditions must hold; if this fish could bite the biter, the message falls
            // through unconsumed.
            if (fish.InVisualRange(message.To.Position) && !fish.CanBite(biter))
			{
				fish.Think("gtfo!");
				fish.SetTarget(message.To);
				fish.Steering.SetFleeUrgency(Urgency.Mid);
				fish.SM.ChangeState(FishStateFlee.Instance);
				return true;
			}
        }
		return false;
	}
}
