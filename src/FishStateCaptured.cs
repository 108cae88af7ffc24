/*
 * Final state for a landed fish: on entry it drops all steering and freezes the animation, then
 * ignores every update and message.
 */
using UnityEngine;

public class FishStateCaptured : State<FishEntity>
{
	public static State<FishEntity> Instance = new FishStateCaptured();

	public FishStateCaptured() : base() {}

	public override void OnEnter(FishEntity fish)
	{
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
