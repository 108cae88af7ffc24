/*
 * Entered when the fish is killed: it calls Die, clears steering and stops animation, then does
 * nothing and consumes no message.
 */
using UnityEngine;

public class FishStateDead : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateDead();

	public FishStateDead() : base() {}

	public override void OnEnter(FishEntity fish)
	{
		fish.Die();
		fish.Steering.ClearBehaviors();
		fish.Animator.SetSpeed(0);
	}

	public override void OnExecute(FishEntity fish)
	{}

	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
		return false;
	}
}
