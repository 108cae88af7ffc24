using UnityEngine;

/// <summary>
/// Flee lasts FleeTime seconds of the species, then the fish returns to wandering.
/// </summary>
public class FishStateFlee : State<FishEntity>
{
    // This is the fleeing state. Given a certain urgency, it's snapping back as fast as it can.
    public static State<FishEntity> Instance = new FishStateFlee();

	private const string _idea = "nope";

	public FishStateFlee() : base() {}

	public override void OnEnter(FishEntity fish)
	{
		fish.Steering.SetBehaviors(FishSteeringBehavior.Flee | FishSteeringBehavior.Avoid | FishSteeringBehavior.AvoidSurface);
		// A short 0.25 second delay before the first "nope" thought; after that it repeats every
		// 0.5 seconds at High or Top urgency.
		fish.Brain.Remember(_idea, 0.25f);
		fish.Animator.SwapToDisturbedTexture();

        // Start panicking the fishes that are already around.
		if (fish.Steering.GetFleeUrgency() == Urgency.High ||
			fish.Steering.GetFleeUrgency() == Urgency.Top)
		{
			Message.Send(new MessageHookTease(null, fish));
		}
	}
	
	public override void OnExecute(FishEntity fish)
	{
       switch (fish.Steering.GetFleeUrgency())
       {
            case Urgency.High:
                if (fish.Brain.Forgot(_idea))
                {
                    fish.Think(_idea);
                    fish.Brain.Remember(_idea, 0.5f);
                }
                break;
            case Urgency.Top:
                if (fish.Brain.Forgot(_idea))
                {
                    fish.Think(_idea);
                    fish.Brain.Remember(_idea, 0.5f);
                }
                break;
       }
       

        // The fish will flee for a certain time and then go wandering.
		if (fish.SM.TimeInState() > fish.Config.Species.FleeTime)
		{
			fish.ClearTarget();
			fish.SM.ChangeState(FishStateWander.Instance);
		}
	}
	
	public override void OnExit(FishEntity fish)
	{}

	public override bool HandleMessage(FishEntity fish, Message message)
	{
        // Splashes and teases are swallowed so a fleeing fish is not pulled back into curiosity by
        // FishStateGlobal.
        if (message is MessageSplash || message is MessageHookTease)
		{
			return true;
		}
		return false;
	}
}
