/*
 * Global state while a fish is hooked: it switches to the disturbed texture and waits for a catch,
 * a line break or a zap, each of which ends the hooked phase.
 */
using UnityEngine;

public class FishStateGlobalHooked	:	State<FishEntity>
{
	public static State<FishEntity>	Instance = new FishStateGlobalHooked();

	public FishStateGlobalHooked()	:	base() {}
	
	public override void OnEnter(FishEntity fish)
	{
		fish.Animator.SwapToDisturbedTexture();
	}
	
	public override void OnExecute(FishEntity fish)
	{}
	
	public override void OnExit(FishEntity fish)
	{}
	
	public override bool HandleMessage(FishEntity fish, Message message)
	{
        // Catching the fish unhooks it with true, then locks it into the dead global state and the
        // captured state.
        if (message is MessageCatchedEntity &&
			message.To == fish)
		{
			fish.Unhook(true);
			fish.SM.SetGlobalState(FishStateGlobalDead.Instance);
			fish.SM.ChangeState(FishStateCaptured.Instance);
			return true;
		}
        else if (message is MessageLineBreak &&
			message.To == fish.GetBitHook()) 
		{
			fish.Think("sucka!");
			fish.SetTarget(message.From);
			fish.SM.SetGlobalState(FishStateGlobal.Instance);
			fish.SM.ChangeState(FishStateFlee.Instance);
			fish.Unhook(false);
			return true;
		}
        else if (message is MessagePowerupZap &&
			message.To == fish)
		{
			// A zap releases the fish and kills it.
			fish.Release();
			fish.SM.SetGlobalState(FishStateGlobalDead.Instance);
			fish.SM.ChangeState(FishStateDead.Instance);
			return true;
		}
		
		return false;
	}
}
