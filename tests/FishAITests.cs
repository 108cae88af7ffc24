/*
 * Drives fish behaviour through the message bus and checks which state each fish's state machine
 * ends in. Each test resets the game, builds a hook through its fisher and fish of a chosen type
 * at set positions, then sends splash, tease, attack, bite, collision, catch or line-break
 * messages, or runs frames. It then reads CurrentState, GlobalState, the flee urgency and the
 * target. Hooks and fish mostly sit on y = -3, so the x coordinate alone sets how far each fish is
 * from the hook.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class FishAITests
{
	/// <summary>
	/// Creating a fisher spawns its hook. That hook is picked out of all hooks by its Fisher link,
	/// so several fishers in one test each get their own.
	/// </summary>
	private static HookEntity NewHook(float x, float y)
	{
		FisherEntity fisher = FisherEntity.Create(new GameObject("Camera").AddComponent<GameCameraController>(), new GameObject("Boat").transform);
		HookEntity hook = Array.Find(Object.FindObjectsOfType<HookEntity>(), (HookEntity h) => h.Fisher == fisher);
		hook.transform.position = new Vector3(x, y, 0f);
		return hook;
	}

	private static FishEntity NewFish(float x, float y, State<FishEntity> state = null, string id = "fishPerch")
	{
		// Profiles are rolled at rating C with a lifetime argument of 0, so the fish differ only
		// in type and position.
		FishEntity fish = FishFactory.CreateFish(FishFactory.CreateRandomizedFishProfile(Databases.FishDB.GetFishConfig(id), Rating.C, 0f));
		fish.transform.position = new Vector3(x, y, 0f);
		if (state != null)
		{
			// Without a state the fish keeps the one the factory gave it, which the tests expect
			// to be wander.
			fish.SM.ChangeState(state);
		}
		return fish;
	}

	private static void Splash(Entity from, MessageSplash.WaterTransition transition, float speed)
	{
		// The velocity points straight down at the given speed, so speed sets how hard the splash
		// is.
		Message.Send(new MessageSplash(from, null, transition, new Vector2(0f, -speed)));
	}

	[Fact]
	public void GlobalStateAnswersAFastSplashEnteringTheWaterByDistance()
	{
		TestGame.Reset();
		HookEntity hook = NewHook(0f, -3f);
		FishEntity near = NewFish(0.5f, -3f);
		FishEntity seen = NewFish(3f, -3f);
		FishEntity heard = NewFish(7f, -3f);
		FishEntity far = NewFish(20f, -3f);
		// A slow entry at 0.5 and an exit, even a fast one, leave every fish wandering.
		Splash(hook, MessageSplash.WaterTransition.Enter, 0.5f);
		Splash(hook, MessageSplash.WaterTransition.Exit, 5f);
		Assert.All(new[] { near, seen, heard, far }, (FishEntity f) => Assert.Same(FishStateWander.Instance, f.SM.CurrentState));

		// Three fast entries, after which the asserts below check fish at 0.5, 3, 7 and 20 units
		// from the hook.
		for (int i = 0; i < 3; i++)
		{
			Splash(hook, MessageSplash.WaterTransition.Enter, 5f);
		}

		// At 0.5 units the fish flees at high urgency, at 3 it inspects the hook itself, at 7 it
		// investigates the hook's position, and at 20 it ignores the splash.
		Assert.Same(FishStateFlee.Instance, near.SM.CurrentState);
		Assert.Equal(Urgency.High, near.Steering.GetFleeUrgency());
		Assert.Same(FishStateInspect.Instance, seen.SM.CurrentState);
		Assert.Same(hook, seen.GetTargetEntity());
		Assert.Same(FishStateInvestigate.Instance, heard.SM.CurrentState);
		Assert.Equal(hook.Position, heard.GetTargetPosition());
		Assert.Same(FishStateWander.Instance, far.SM.CurrentState);

		// A splash whose sender is the inspecting fish itself drops it back to wander and clears
		// its target.
		Splash(seen, MessageSplash.WaterTransition.Enter, 5f);
		Assert.Same(FishStateWander.Instance, seen.SM.CurrentState);
		Assert.False(seen.HasTarget());
		// At 7 units the investigating fish stays as it is. Moved to 4 units, the next update
		// turns it to inspect.
		heard.SM.Update();
		Assert.Same(FishStateInvestigate.Instance, heard.SM.CurrentState);
		heard.transform.position = new Vector3(4f, -3f, 0f);
		heard.SM.Update();
		Assert.Same(FishStateInspect.Instance, heard.SM.CurrentState);

		// A fish singled out by the attract message attacks on the hook's splash even at 20 units,
		// once the hook is also marked as attracting one fish.
		Message.Send(new MessageAttractSpecificFish(null, far));
		hook.IsAttractingSpecificFish = true;
		Splash(hook, MessageSplash.WaterTransition.Enter, 5f);
		Assert.Same(FishStateAttack.Instance, far.SM.CurrentState);
	}

	[Fact]
	public void GlobalStateAnswersTeaseAttackBiteAndCollisions()
	{
		TestGame.Reset();
		HookEntity hook = NewHook(0f, -3f);
		FishEntity teased = NewFish(2f, -3f);
		FishEntity prey = NewFish(12f, -3f);
		FishEntity bumped = NewFish(14f, -3f);
		FishEntity other = NewFish(16f, -3f);

		// Three teases make the fish 2 units away inspect, while the fish at 12 units keeps
		// wandering.
		for (int i = 0; i < 3; i++)
		{
			Message.Send(new MessageHookTease(null, hook));
		}
		Assert.Same(FishStateInspect.Instance, teased.SM.CurrentState);
		Assert.Same(FishStateWander.Instance, prey.SM.CurrentState);

		// An attack message sends its target fleeing from the attacker at top urgency, with the
		// attacker as its target.
		Message.Send(new MessageFishAttack(other, teased, true));
		Assert.Same(FishStateFlee.Instance, teased.SM.CurrentState);
		Assert.Equal(Urgency.Top, teased.Steering.GetFleeUrgency());
		Assert.Same(other, teased.GetTargetEntity());

		// A collision with a fish that has not bitten leaves the bumped fish alone. After that
		// fish bites the hook, the same collision makes it flee at mid urgency.
		Message.Send(new MessageEntityCollision(other, bumped));
		Assert.Same(FishStateWander.Instance, bumped.SM.CurrentState);
		other.Bite(hook);
		Message.Send(new MessageEntityCollision(other, bumped));
		Assert.Same(FishStateFlee.Instance, bumped.SM.CurrentState);
		Assert.Equal(Urgency.Mid, bumped.Steering.GetFleeUrgency());
		// A collision with the hook itself gives high urgency instead.
		Message.Send(new MessageEntityCollision(hook, prey));
		Assert.Same(FishStateFlee.Instance, prey.SM.CurrentState);
		Assert.Equal(Urgency.High, prey.Steering.GetFleeUrgency());

		// A bite kills the prey in both its current and its global state, and a later hook
		// collision does not bring it back.
		Message.Send(new MessageFishBite(other, prey));
		Assert.Same(FishStateDead.Instance, prey.SM.CurrentState);
		Assert.Same(FishStateGlobalDead.Instance, prey.SM.GlobalState);
		Message.Send(new MessageEntityCollision(hook, prey));
		Assert.Same(FishStateDead.Instance, prey.SM.CurrentState);
	}

	[Fact]
	public void AttackBitesTheTargetHookAndRivalsFleeFromIt()
	{
		TestGame.Reset();
		HookEntity hook = NewHook(0f, -3f);
		// The shot puts the hook in flight before any fish is near it.
		Message.Send(new MessageHookShot(null, hook, Vector2.zero));
		FishEntity biter = NewFish(0.5f, -3f);
		FishEntity rival = NewFish(-0.5f, -3f);
		biter.SetTarget(hook);
		biter.SM.ChangeState(FishStateAttack.Instance);
		rival.SetTarget(hook);
		rival.SM.ChangeState(FishStateAttack.Instance);

		// Only the fish the hook collides with gets hooked, and the rival attacking the same hook
		// flees at low urgency.
		Message.Send(new MessageEntityCollision(hook, biter));

		Assert.True(biter.IsHooked());
		Assert.Same(biter, hook.GetHookedEntity());
		Assert.Same(FishStateGlobalHooked.Instance, biter.SM.GlobalState);
		Assert.Same(FishStateHookedFighting.Instance, biter.SM.CurrentState);
		Assert.Same(FishStateFlee.Instance, rival.SM.CurrentState);
		Assert.Equal(Urgency.Low, rival.Steering.GetFleeUrgency());

		// A fish that starts attacking a hook that is already taken flees at mid urgency after one
		// frame.
		FishEntity late = NewFish(1.5f, -3f);
		late.SetTarget(hook);
		late.SM.ChangeState(FishStateAttack.Instance);
		EngineHost.Frame();
		Assert.Same(FishStateFlee.Instance, late.SM.CurrentState);
		Assert.Equal(Urgency.Mid, late.Steering.GetFleeUrgency());
	}

	[Fact]
	public void AnAttackTiresAfterThreeToFiveSecondsUnlessTheFishIsForced()
	{
		TestGame.Reset();
		FishEntity tiring = NewFish(1f, -3f);
		FishEntity forced = NewFish(-1f, -3f);
		// Only this fish is singled out, so only the other one can give up its attack.
		Message.Send(new MessageAttractSpecificFish(null, forced));
		foreach (FishEntity f in new[] { tiring, forced })
		{
			// Both attack a point below them rather than an entity.
			f.SetTarget(new Vector2(0f, -4f));
			f.SM.ChangeState(FishStateAttack.Instance);
		}
		// 140 frames stay short of the earliest give-up and 260 in all pass the latest, so the
		// asserts hold for any attack length in the range the name gives.
		EngineHost.Frames(140);
		Assert.Same(FishStateAttack.Instance, tiring.SM.CurrentState);
		EngineHost.Frames(120);
		Assert.Same(FishStateWander.Instance, tiring.SM.CurrentState);
		Assert.Same(FishStateAttack.Instance, forced.SM.CurrentState);
	}

	[Fact]
	public void InspectGoesForBiteableFoodAndFleesLikeWanderFromAFishBitingTheHook()
	{
		TestGame.Reset();
		HookEntity hook = NewHook(0f, -3f);
		FishEntity inspecting = NewFish(2f, -3f);
		FishEntity wandering = NewFish(-2f, -3f);
		FishEntity away = NewFish(10f, -3f);
		// The pike inspects from 2 units below the hook and the eager perch from 1.5 above it.
		FishEntity pike = NewFish(0f, -5f, null, "fishPike");
		inspecting.SetTarget(hook);
		inspecting.SM.ChangeState(FishStateInspect.Instance);
		pike.SetTarget(hook);
		pike.SM.ChangeState(FishStateInspect.Instance);
		FishEntity eager = NewFish(0f, -1.5f);
		eager.SetTarget(hook);
		eager.SM.ChangeState(FishStateInspect.Instance);
		// The cheat lives on a shared singleton, so it is toggled back in finally to leave it off
		// for later tests.
		CheatToggle alwaysBite = AutoSingleton<CheatsManager>.Instance.FishAlwaysBite;
		alwaysBite.Toggle();
		try
		{
			eager.SM.Update();
			pike.SM.Update();
		}
		finally
		{
			alwaysBite.Toggle();
		}
		// With the cheat on, the perch attacks while the pike gives up and wanders.
		Assert.Same(FishStateAttack.Instance, eager.SM.CurrentState);
		Assert.Same(FishStateWander.Instance, pike.SM.CurrentState);

		// A bite by a fish 10 units away makes both the inspecting and the wandering fish flee at
		// mid urgency, the inspecting one keeping the hook as its target.
		away.Bite(hook);

		Assert.Same(FishStateFlee.Instance, inspecting.SM.CurrentState);
		Assert.Same(hook, inspecting.GetTargetEntity());
		Assert.Equal(Urgency.Mid, inspecting.Steering.GetFleeUrgency());
		Assert.Same(FishStateFlee.Instance, wandering.SM.CurrentState);
		Assert.Equal(Urgency.Mid, wandering.Steering.GetFleeUrgency());
	}

	[Fact]
	public void FleeAndSleepHandleMessagesBeforeTheGlobalState()
	{
		TestGame.Reset();
		HookEntity hook = NewHook(0f, -3f);
		// The fleeing and sleeping fish start in those states instead of wander.
		FishEntity fleeing = NewFish(0.5f, -3f, FishStateFlee.Instance);
		FishEntity sleeping = NewFish(-0.5f, -3f, FishStateSleeping.Instance);
		FishEntity deepSleeper = NewFish(20f, -3f, FishStateSleeping.Instance);

		// The splash wakes the sleeper 0.5 units away but not the one at 20.
		Splash(hook, MessageSplash.WaterTransition.Enter, 5f);
		Assert.Same(FishStateWander.Instance, sleeping.SM.CurrentState);
		Assert.Same(FishStateSleeping.Instance, deepSleeper.SM.CurrentState);
		// The tease reaches the fleeing state's handler before the global state's, so the fish
		// keeps fleeing and takes no target.
		Message.Send(new MessageHookTease(null, hook));
		Assert.Same(FishStateFlee.Instance, fleeing.SM.CurrentState);
		Assert.False(fleeing.HasTarget());

		// A hook collision wakes even the far sleeper.
		Message.Send(new MessageEntityCollision(hook, deepSleeper));
		Assert.Same(FishStateWander.Instance, deepSleeper.SM.CurrentState);
		// With the hook 50 units away, 110 frames are enough for the fleeing fish to return to
		// wander.
		hook.transform.position = new Vector3(50f, -3f, 0f);
		EngineHost.Frames(110);
		Assert.Same(FishStateWander.Instance, fleeing.SM.CurrentState);
	}

	[Fact]
	public void AHookedFishIsCaughtGetsAwayOnALineBreakOrDiesOfAZap()
	{
		TestGame.Reset();
		// Hook and fish i share a position. Each fish is set up as hooked by hand, with the hooked
		// global state and the fighting state.
		HookEntity[] hooks = { NewHook(0f, -3f), NewHook(5f, -3f), NewHook(10f, -3f) };
		FishEntity[] fish = { NewFish(0f, -3f), NewFish(5f, -3f), NewFish(10f, -3f) };
		for (int i = 0; i < 3; i++)
		{
			fish[i].Bite(hooks[i]);
			fish[i].SM.SetGlobalState(FishStateGlobalHooked.Instance);
			fish[i].SM.ChangeState(FishStateHookedFighting.Instance);
		}
		// A collision with another fish's hook does not change a fish already fighting on its own
		// hook.
		Message.Send(new MessageEntityCollision(hooks[1], fish[0]));
		Assert.Same(FishStateHookedFighting.Instance, fish[0].SM.CurrentState);

		// A catch, a line break and a zap end the three hookings. The caught fish is captured and
		// globally dead, the freed one flees under the normal global state, the zapped one dies,
		// and none stays hooked.
		Message.Send(new MessageCatchedEntity(hooks[0].Fisher, fish[0]));
		Message.Send(new MessageLineBreak(hooks[1].Fisher, hooks[1]));
		hooks[2].Zap();

		Assert.Same(FishStateCaptured.Instance, fish[0].SM.CurrentState);
		Assert.Same(FishStateGlobalDead.Instance, fish[0].SM.GlobalState);
		Assert.Same(FishStateFlee.Instance, fish[1].SM.CurrentState);
		Assert.Same(FishStateGlobal.Instance, fish[1].SM.GlobalState);
		Assert.Same(FishStateDead.Instance, fish[2].SM.CurrentState);
		Assert.Same(FishStateGlobalDead.Instance, fish[2].SM.GlobalState);
		Assert.All(fish, (FishEntity f) => Assert.False(f.IsHooked()));
	}
}
