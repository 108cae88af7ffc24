/*
 * Seeks a heard splash position at mid urgency. Once that point is in visual range, the fish
 * inspects the first seen entity it can bite, or else clears its target and wanders.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishStateInvestigate : State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateInvestigate();
	
	public FishStateInvestigate() : base() {}
	
	public override void OnEnter(FishEntity fish)
	{
		fish.Steering.SetBehaviors(FishSteeringBehavior.Seek);
		fish.Steering.SetSeekUrgency(Urgency.Mid);
	}
	
	public override void OnExecute(FishEntity fish)
	{
		// There is no timeout: the fish keeps seeking until the point comes into view or a message
		// changes its state.
		if (fish.InVisualRange(fish.GetTargetPosition()))
		{
			List<Entity> seen = fish.GetSeenEntities();
			// List order decides: the first biteable entity wins.
			foreach(Entity e in seen)
			{
				if (fish.CanBite(e))
				{
					fish.Think("what's that?");
					fish.SetTarget(e);
					fish.SM.ChangeState(FishStateInspect.Instance);
					return;
				}
			}

			fish.ClearTarget();
			fish.SM.ChangeState(FishStateWander.Instance);
		}
	}
	
	public override void OnExit(FishEntity fish)
	{}
}
