/*
 * Starts a fishing session, casts the hook at a set velocity, and checks dashes, splashes,
 * hooking, the fisher's animation, the line break and the line drawn between rod and hook. A
 * message handler subscribed around some tests counts dash messages and keeps the last splash sent
 * by the hook in fields. The asserts read those fields after the handler is removed.
 */
using System;
using System.Reflection;
using UnityEngine;
using Vectrosity;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class HookTests
{
	/// <summary>
	/// Filled from the scene by StartAndCast.
	/// </summary>
	private FisherEntity _fisher;
	private HookEntity _hook;
	private FishEntity _fish;
	private int _dashes;
	private MessageSplash _splash;

	private void StartAndCast(Vector2 velocity, params string[] fishIds)
	{
		TestGame.Reset();
		TestGame.StartSession(TestGame.Params(fishIds));
		_fisher = Object.FindObjectOfType<FisherEntity>();
		_hook = Object.FindObjectOfType<HookEntity>();
		_fish = Object.FindObjectOfType<FishEntity>();
		// Before the cast a dash only uses up the air dash, which the cast gives back.
		Dash(1f, 0f, 1f);
		Message.Send(new MessageHookShot(_fisher, _hook, velocity));
	}

	private void Count(Message m)
	{
		_dashes += m is MessageHookDash ? 1 : 0;
		// Only splashes sent by the hook replace the kept one, and any other message leaves it
		// unchanged.
		_splash = m is MessageSplash && m.From == _hook ? (MessageSplash)m : _splash;
	}

	private void Dash(float x, float y, float power)
	{
		// Dash input carries a direction and a power scale.
		Message.Send(new MessageHookDashInput(null, null, new Vector2(x, y), power));
	}

	private void Bite()
	{
		_fish.SetTarget(_hook);
		_fish.SM.ChangeState(FishStateAttack.Instance);
		Message.Send(new MessageEntityCollision(_hook, _fish));
	}

	[Fact]
	public void ACastHookDashesOnceInTheAirAndAtWillInTheWater()
	{
		GameEvents.MessageEvent += Count;
		try
		{
			StartAndCast(new Vector2(0f, 5f));
			Assert.Equal(new Vector2(0f, 5f), _hook.Body.velocity);
			Dash(1f, 0f, 0.5f);
			Dash(0f, 1f, 1f);
			// The first dash in the air sets the velocity to 20 × power along its direction, here
			// (10, 0), and a second air dash is ignored.
			Assert.Equal(new Vector2(10f, 0f), _hook.Body.velocity);
			Assert.Equal(1, _dashes);
			EngineHost.Frames(40);
			Assert.True(_hook.IsInWater());
			Assert.Equal(MessageSplash.WaterTransition.Enter, _splash.Transition);
			Assert.True(_splash.Velocity.magnitude > 1f);
			// In the water both dashes go through, so the last one leaves (-20, 0) and three
			// dashes are counted.
			Dash(0f, -1f, 1f);
			Dash(-1f, 0f, 1f);
		}
		finally
		{
			GameEvents.MessageEvent -= Count;
		}
		Assert.Equal(new Vector2(-20f, 0f), _hook.Body.velocity);
		Assert.Equal(3, _dashes);
	}

	[Fact]
	public void ABiteHooksTheFishAndStopsDashesAndSplashesUntilAZapFreesIt()
	{
		GameEvents.MessageEvent += Count;
		try
		{
			StartAndCast(new Vector2(0f, 1f), "fishPerch");
			Bite();
			// While a fish is hooked the dash is dropped and no splash is sent, even as the hook
			// reaches the water.
			Dash(1f, 0f, 1f);
			EngineHost.Frames(40);
			Assert.True(_hook.IsInWater());
			Assert.Same(_fish, _hook.GetHookedEntity());
			Assert.False(_hook.IsAvailable());
			Assert.Equal(0, _dashes);
			Assert.Null(_splash);
			// The zap kills the fish and frees the hook, so the next dash counts.
			_hook.Zap();
			Dash(1f, 0f, 1f);
		}
		finally
		{
			GameEvents.MessageEvent -= Count;
		}
		Assert.True(_hook.IsAvailable());
		Assert.False(_fish.IsHooked());
		Assert.Same(FishStateDead.Instance, _fish.SM.CurrentState);
		Assert.Equal(1, _dashes);
	}

	[Fact]
	public void AHookedFishFightsAndRestsInTurnsAndTheFisherStrugglesWhileItFights()
	{
		StartAndCast(new Vector2(0f, -5f), "fishPerch");
		Bite();
		Animator animator = _fisher.GetComponent<Animator>();
		Assert.Equal((int)FisherAnimationState.struggle, animator.GetInteger("State"));
		int frames = 0;
		// The counters cap the fight at 200 frames and the whole wait at 300, so a stuck state
		// fails the assert instead of looping forever.
		while (_fish.SM.CurrentState == FishStateHookedFighting.Instance && frames++ < 200)
		{
			EngineHost.Frame();
		}
		Assert.Same(FishStateHookedResting.Instance, _fish.SM.CurrentState);
		Assert.Equal((int)FisherAnimationState.normal, animator.GetInteger("State"));
		while (_fish.SM.CurrentState == FishStateHookedResting.Instance && frames++ < 300)
		{
			EngineHost.Frame();
		}
		Assert.Same(FishStateHookedFighting.Instance, _fish.SM.CurrentState);
		Assert.True(_fish.IsHooked());
	}

	[Fact]
	public void ALineBreakLeavesTheHookSpritesOnTheFishThatGetsAway()
	{
		StartAndCast(new Vector2(0f, -5f), "fishPerch");
		Bite();
		EngineHost.Frame();
		Message.Send(new MessageLineBreak(_fisher, _hook));
		EngineHost.Frame();

		Assert.True(_hook == null);
		// After the hook is destroyed, two of its sprites stay under the fish's pivot.
		Assert.Equal(2, _fish._pivot.GetComponentsInChildren<SpriteRenderer>().Length);
		Assert.False(_fish.IsHooked());
		Assert.Same(FishStateFlee.Instance, _fish.SM.CurrentState);
	}

	[Fact]
	public void TheLineRunsFromTheRodTipToTheHookAndANewRodOrReelReplacesTheOld()
	{
		StartAndCast(new Vector2(2f, -2f));
		EngineHost.Frames(3);
		RodEntity rod = Object.FindObjectOfType<RodEntity>();
		ReelEntity reel = rod.Reel;
		FishingLineRenderer renderer = Object.FindObjectOfType<FishingLineRenderer>();
		VectorLine line = Line(renderer);
		// One frame plus a picture prepare adds two draws.
		int draws = line.drawCount;
		EngineHost.Frame();
		GameEvents.OnPreparePicture();

		Assert.Equal(draws + 2, line.drawCount);
		// Nine points, the first at the rod tip anchor and the last at the hook.
		Assert.Equal(9, line.points3.Count);
		Assert.Equal(_fisher.GetRodTipAnchor().position, line.points3[0]);
		Assert.Equal(_hook.transform.position, line.points3[8]);

		// Equipping a reel destroys the old reel entity and mounts the new one on the rod's reel
		// anchor.
		Player.Current.Gear.Equip(GearFactory.CreateGear("gearReel1", int.MaxValue, null));
		Assert.True(reel == null);
		Assert.Same(rod._reelAnchor, rod.Reel.transform.parent);

		Player.Current.Gear.Equip(GearFactory.CreateGear("gearRod2", int.MaxValue, null));
		// Within two frames a new rod replaces the old rod and its line renderer, takes the hook
		// onto its tip and carries a reel.
		EngineHost.Frames(2);
		RodEntity newRod = Object.FindObjectOfType<RodEntity>();
		Assert.True(rod == null && renderer == null);
		Assert.Same(newRod._tipAnchor, _hook.transform.parent);
		Assert.NotNull(newRod.Reel);
		GameEvents.OnPreparePicture();
		Assert.Equal(_hook.transform.position, Line(Object.FindObjectOfType<FishingLineRenderer>()).points3[8]);
	}

	private static VectorLine Line(FishingLineRenderer renderer)
	{
		// The line is private to the renderer, so it is read through reflection.
		return (VectorLine)typeof(FishingLineRenderer).GetField("_line", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(renderer);
	}
}
