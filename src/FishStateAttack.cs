using UnityEngine;

public class FishStateAttack : State<FishEntity>
{
    // State for when the fish full on assaults the targeted entity. Depending on the prey it will be able to eat it and vaporize it, 
    // or fight/struggle with it. Broken lines!
    public static State<FishEntity> Instance = new FishStateAttack();

	private const string _idea = "attack";

	public FishStateAttack() : base()
	{
	}

	/// <summary>
	/// Full-speed seek for about 4 seconds, give or take 1. It announces the attack so the target
	/// can react, for example by fleeing through FishStateGlobal.
	/// </summary>
	public override void OnEnter(FishEntity fish)
	{
		fish.Steering.SetBehaviors(FishSteeringBehavior.Seek);
		fish.Steering.SetSeekUrgency(Urgency.Top);
		fish.Think("mine!");
		fish.Brain.Remember(_idea, RandomUtil.Around(4, 1));

		// Here we notify the target that a fish is attacking to look at the direction it came from
		Message.Send(new MessageFishAttack(fish, fish.GetTargetEntity(), true));
	}
	
	public override void OnExecute(FishEntity fish)
	{
        // Am I attacking the food itself or am I in the process of attacking the hook ?
        HookEntity hook = fish.GetTargetEntity() as HookEntity;
        
		// A hook that is no longer available sends the fish fleeing, and ends this update.
		if (hook != null && !hook.IsAvailable())
		{
			fish.Think("it's a trap!");
			fish.ClearTarget();
			fish.Steering.SetFleeUrgency(Urgency.Mid);
			fish.SM.ChangeState(FishStateFlee.Instance);
			return;
		}

		// Fish that are forced to attack ignore losing sight of the target and getting tired.
		if (!fish.ShouldForceAttack)
		{
			if (!fish.HasTarget() || !fish.InVisualRange(fish.GetTargetPosition()))
			{
				fish.Think("lost it");
				fish.ClearTarget();
				fish.SM.ChangeState(FishStateWander.Instance);
				return;
			}
			
			if (fish.Brain.Forgot(_idea))
			{
				fish.Think("too tired");
				fish.ClearTarget();
				fish.SM.ChangeState(FishStateWander.Instance);
				return;
			}
		}

		if (fish.Animator != null)
		{
			fish.Animator.SetMouthOpened(fish.InDangerRange(fish.GetTargetPosition()));
		}
	}

	public override void OnExit(FishEntity fish)
	{
		if (fish.Animator != null)
		{
			fish.Animator.SetMouthOpened(false);
		}
		// The attack is always cancelled on exit, whatever the reason for leaving.
		Message.Send(new MessageFishAttack(fish, null, false));
	}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
		if (message is MessageEntityCollision)
		{
			//Am i the recipient
			if (message.To == fish)
			{
				Entity inCollision = message.From;

				//In collision target
				if (fish.TargetIs(inCollision) && fish.CanBite(inCollision))
				{
					fish.Bite(inCollision);
					return true;
				}
				// Am I colliding the hook in which a worm is attached
				else if (inCollision is HookEntity)
				{
					HookEntity hook = inCollision as HookEntity;
					Entity attached = hook.GetHookedEntity();
					// A hit on the hook itself counts as a bite on whatever is attached to it, if
					// that is the target.
					if (fish.TargetIs(attached) && fish.CanBite(attached))
					{
						fish.Bite(attached);
						return true;
					}
				}
			}
		}
        // When the fish bites the hook, there are two possibilities:
        // 1) The hook is empty -> the fish will push back
        // 2) The hook is actually the fisher and is hooked! The fish will then go fight and attempt to offload the hook
        else if (message is MessageFishBite)
        {
			// Any bite on this fish's target ends its pursuit of that target, whoever bit it.
			if (fish.TargetIs(message.To))
			{
				fish.ClearTarget();
			}

            if (message.To is HookEntity)
            {
                if (message.From == fish)
                {
                    fish.Think("ouch");
					// The global state changes first, so the hooked handlers replace
					// FishStateGlobal during the fight.
					fish.SM.SetGlobalState(FishStateGlobalHooked.Instance);
                    fish.SM.ChangeState(FishStateHookedFighting.Instance);
                }
                else
                {
                    fish.Think("lol bye");
					fish.SetTarget(message.To);
					fish.Steering.SetFleeUrgency(Urgency.Low);
					fish.SM.ChangeState(FishStateFlee.Instance);
                }
                return true;
            }
			else if (message.From == fish)
			{
				fish.Think("yum");
				fish.SM.ChangeState(FishStateWander.Instance);
			}
			else
			{
				fish.Think((Random.value < 0.05f) ? "enjoy your diarrhea!" : "you pig");
			}
			return true;
        }
		return false;
	}
}
