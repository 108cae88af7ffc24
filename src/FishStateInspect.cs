using UnityEngine;

/// <summary>
/// The fish circles the target at about its danger range until it bites, loses interest or is
/// interrupted.
/// </summary>
public class FishStateInspect : State<FishEntity>
{
    // This is the state for when the fish is targeting something.
    public static State<FishEntity> Instance = new FishStateInspect();
	
	private const string	_idea = "inspect";
	
	public FishStateInspect() : base() {}
	
	public override void OnEnter(FishEntity fish)
	{
        // Fishes always approach the targeted entity at a certain optimal range with those two behaviors. 
		fish.Steering.SetBehaviors(FishSteeringBehavior.Avoid | FishSteeringBehavior.AvoidSurface | FishSteeringBehavior.Orbit);
		// The orbit radius is randomised around the species danger range, so fish do not all
		// circle at the same distance.
		fish.Steering.SetOrbitDistance(RandomUtil.Around(fish.Config.Species.DangerRange, 0.5f));
		// The fish keeps interest for about 4 seconds, give or take 1, before Forgot turns true.
		fish.Brain.Remember(_idea, RandomUtil.Around(4, 1));
	}
	
	public override void OnExecute(FishEntity fish)
	{
		Entity target = fish.GetTargetEntity();

        // If the fish loses the target or can't bite it, it goes wandering.
        if (target == null || !fish.CanBite(target))
		{
			fish.ClearTarget();
			fish.SM.ChangeState(FishStateWander.Instance);
		}
		else if (fish.WantsToBite(target))
		{
            // Ready to bite!
			fish.SM.ChangeState(FishStateAttack.Instance);
		}
        else if (fish.Brain.Forgot(_idea))
		{
            // If the fish spent enough time not taking the bite, it gets disinterested.
			fish.Think("no good");
			fish.Steering.SetFleeUrgency(Urgency.Low);
			fish.SM.ChangeState(FishStateFlee.Instance);
		}
	}
	
	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
        if (message is MessageFishBite &&
			fish.TargetIs(message.To) && message.To is HookEntity)
		{
			FishEntity biter = message.From as FishEntity;
			if (fish.CanBite(biter) && fish.WantsToBite(biter))
			{
				fish.Think("hey that's mine!");
				fish.SetTarget(biter);
				fish.SM.ChangeState(FishStateAttack.Instance);
			}
			else
			{
				fish.Think("knew it!");
				fish.SetTarget(message.To);
				fish.Steering.SetFleeUrgency(Urgency.Mid);
				fish.SM.ChangeState(FishStateFlee.Instance);
			}
			return true;
		}

		return false;
	}
}
