/*
 * Global state that runs beside the current state while the fish is free. Each tick it scales
 * animation speed with steering force. It also reacts to splashes, teases, attacks, bites and
 * collisions by setting a target and switching the current state. Message kinds are checked in a
 * fixed order, and the first branch that applies returns true to consume the message.
 */
using UnityEngine;

public class FishStateGlobal : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateGlobal();
	
	public FishStateGlobal()	:	base() {}

	public override void OnEnter(FishEntity fish)
	{}

	public override void OnExecute(FishEntity fish)
	{
		// Steering magnitude over max force sets the speed: 0 gives 1, half gives 1.5, and at or
		// above max the clamped lerp gives 2.
		fish.Animator.SetSpeed(Mathf.Lerp(1f, 2f, fish.GetSteering().magnitude / fish.GetMaxForce()));
	}

	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
        MessageSplash splash = message as MessageSplash;
        // Only splashes entering the water faster than 1 unit are reacted to.
        if (splash != null &&
			splash.Transition == MessageSplash.WaterTransition.Enter &&
			splash.Velocity.magnitude > 1f)
		{
            Entity splashEntity = message.From;
            Entity target = fish.GetTargetEntity();
            bool fishHasBaitTarget = target != null && target is HookEntity;

            HookEntity hook = message.From as HookEntity;
            // The forced-attack check comes first, so a fish drawn to a specific hook attacks it
            // instead of fleeing.
            if (hook != null && hook.IsAttractingSpecificFish && fish.ShouldForceAttack)
            {
                fish.SetTarget(splashEntity);
                fish.SM.ChangeState(FishStateAttack.Instance);
                return true;
            }
            else if (splashEntity == fish && fishHasBaitTarget)
            {
                fish.Think("screw it");
                fish.ClearTarget();
                fish.SM.ChangeState(FishStateWander.Instance);
                return true;
            }
			
			//Only go there if danger or curious enough for the splash type
			else if (fish.InDangerRange(splashEntity.Position) && splashEntity is HookEntity)
			{
				fish.Think("wtf run!");
				fish.SetTarget(splashEntity);
				fish.Steering.SetFleeUrgency(Urgency.High);

				fish.SM.ChangeState(FishStateFlee.Instance);
				return true;
			}
			else if (fish.InVisualRange(splashEntity.Position) && fish.IsCuriousAbout(splashEntity))
			{
				fish.Think("want!");
				fish.SetTarget(splashEntity);

				fish.SM.ChangeState(FishStateInspect.Instance);
				return true;
			}
			else if (fish.InHearingRange(splashEntity.Position) && fish.IsCuriousAbout(splashEntity))
			{
				//Go see what it is
				fish.Think("muh?");
				// Investigation heads to the splash position, not the entity, since the fish only
				// heard it.
				fish.SetTarget(splashEntity.Position);
				fish.SM.ChangeState(FishStateInvestigate.Instance);
				return true;
			}
		}

		if (message is MessageHookTease)
		{
			Entity target = message.To;
			// The TargetIs check keeps the fish from re-entering inspect for the target it already
			// has.
			if (target != null && fish.InVisualRange(target.Position) && fish.IsCuriousAbout(target) && !fish.TargetIs(target))
			{
				fish.Think("shiny!");
				fish.SetTarget(target);
				fish.SM.ChangeState(FishStateInspect.Instance);
				return true;
			}
		}

		if (message is MessageFishAttack)
		{
			Entity target = message.To;
			if (target == fish)
			{
				fish.Think("swwiiimmmmm!");
				fish.SetTarget(message.From);
				fish.Steering.SetFleeUrgency(Urgency.Top);
				fish.SM.ChangeState(FishStateFlee.Instance);
				return true;
			}
		}

		if (message is MessageFishBite)
		{
			Entity target = message.To;
			if (target == fish)
			{
				fish.Think("ouch!");
				// The global state is swapped before the state change, so the dead fish stops
				// reacting to messages through this handler.
				fish.SM.SetGlobalState(FishStateGlobalDead.Instance);
				fish.SM.ChangeState(FishStateDead.Instance);
				return true;
			}
		}

		// Colliding with a hook causes a high-urgency flee, and colliding with a hooked fish
		// causes a mid-urgency flee; any other collision is not consumed.
		if (message is MessageEntityCollision && message.To == fish)
		{
			if (message.From is HookEntity)
			{
				fish.Think("omg run!");
				fish.SetTarget(message.From);
				fish.Steering.SetFleeUrgency(Urgency.High);

				fish.SM.ChangeState(FishStateFlee.Instance);
				return true;
			}
			else if (message.From is FishEntity)
			{
				FishEntity otherFish = message.From as FishEntity;
				if (otherFish.IsHooked())
				{
					fish.Think("oh gross");
					fish.SetTarget(otherFish);
					fish.Steering.SetFleeUrgency(Urgency.Mid);

					fish.SM.ChangeState(FishStateFlee.Instance);
					return true;
				}
			}
		}
		return false;
	}
}
