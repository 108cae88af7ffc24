/*
 * Global state for dead or captured fish: it handles no message, so the splash, tease and
 * collision reactions of the normal global state stop.
 */
using UnityEngine;

public class FishStateGlobalDead	:	State<FishEntity>
{
	public static State<FishEntity> Instance = new FishStateGlobalDead();

	public FishStateGlobalDead()	:	base() {}
	
	public override void OnEnter(FishEntity fish)
	{}
	
	public override void OnExecute(FishEntity fish)
	{}
	
	public override void OnExit(FishEntity fish)
	{}
	
	public override bool HandleMessage(FishEntity fish, Message message)
	{
		return false;
	}
}
