using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The player's fishing from touches, as the engine hands them to the fisher of a session.
/// </summary>
[Collection("Game")]
public class FishingTests
{
	/// <summary>
	/// World (3, 4) from the rod tip: the camera keeps the fisher, at the boat's (0, 0), in the
	/// middle of its 1280 by 720 view, at 72 pixels a unit.
	/// </summary>
	private static readonly Vector2 Aim = new Vector2(640f + 3f * 72f, 360f + 4f * 72f);

	private readonly List<Message> _sent = new List<Message>();

	private void Record(Message message)
	{
		_sent.Add(message);
	}

	private HookEntity Cast()
	{
		HookEntity hook = Object.FindObjectOfType<HookEntity>();
		EngineHost.Press(Aim);
		EngineHost.Release();
		EngineHost.Frame();
		return hook;
	}

	private static void Bite(FishEntity fish, HookEntity hook)
	{
		fish.SetTarget(hook);
		fish.SM.ChangeState(FishStateAttack.Instance);
		Message.Send(new MessageEntityCollision(hook, fish));
	}

	/// <summary>
	/// Holds the touch from when the hook is in the water until the hook is gone.
	/// </summary>
	private static void ReelIn(HookEntity hook)
	{
		for (int frame = 0; frame < 500 && !hook.IsInWater(); frame++)
		{
			EngineHost.Frame();
		}
		EngineHost.Press(Aim);
		for (int frame = 0; frame < 1000 && hook != null; frame++)
		{
			EngineHost.Frame();
		}
		EngineHost.Release();
		EngineHost.Frame();
	}

	private void Fish(GameParams gameParams, System.Action play)
	{
		TestGame.StartSession(gameParams);
		GameEvents.MessageEvent += Record;
		try
		{
			play();
		}
		finally
		{
			GameEvents.MessageEvent -= Record;
			AutoSingleton<InputManager>.Instance.IsTouchInputEnabled = true;
		}
	}

	[Fact]
	public void AReleasedTouchCastsForABaitChargeAndATouchWhileTheHookIsOutDashesIt()
	{
		TestGame.Reset();
		Fish(TestGame.Params(), () =>
		{
			HookEntity hook = Object.FindObjectOfType<HookEntity>();
			int charge = hook.Bait.Charge;
			AutoSingleton<InputManager>.Instance.IsTouchInputEnabled = false;
			Cast();
			AutoSingleton<InputManager>.Instance.IsTouchInputEnabled = true;
			hook.Bait.Charge = 0;
			Cast();
			Assert.Null(hook.Body);
			Assert.Empty(_sent);

			hook.Bait.Charge = charge;
			Cast();
			Assert.Equal(charge - 1, hook.Bait.Charge);
			MessageLineCast cast = Assert.Single(_sent.OfType<MessageLineCast>());
			Assert.Equal(new Vector2(0.6f, 0.8f), cast.Direction);
			Assert.Equal(0.625f, cast.Power, 3);
			Assert.Equal(new Vector2(3f, 4f), Assert.Single(_sent.OfType<MessageHookShot>()).Velocity);
			Cast();
			Assert.Single(_sent.OfType<MessageHookDashInput>());
			Assert.Single(_sent.OfType<MessageLineCast>());
		});
	}

	/// <summary>
	/// The starting gear lands a carp rated A, which pulls more than the reel but less than the
	/// line's tension.
	/// </summary>
	[Fact]
	public void ReelingInLandsTheHookedFishOrNothingAndANewHookIsReadyEachTime()
	{
		TestGame.Reset();
		GameParams gameParams = TestGame.Params("fishPerch");
		gameParams.AddFish(Databases.FishDB.GetFishConfig("fishCarp"), Rating.A);
		Fish(gameParams, () =>
		{
			ReelIn(Cast());
			Assert.Single(_sent.OfType<MessageCatchNothing>());
			foreach (FishEntity fish in Object.FindObjectsOfType<FishEntity>())
			{
				HookEntity hook = Cast();
				Bite(fish, hook);
				ReelIn(hook);
				Assert.Same(fish, _sent.OfType<MessageCatchedEntity>().Last().To);
				Assert.Same(FishStateCaptured.Instance, fish.SM.CurrentState);
			}
			Assert.Equal(2, _sent.OfType<MessageCatchedEntity>().Count());
			Assert.Equal(3, _sent.OfType<MessageHookReady>().Count());
			Assert.Null(Object.FindObjectOfType<HookEntity>().Body);
			Assert.Null(Object.FindObjectOfType<FishingLineRenderer>());
		});
	}

	[Fact]
	public void AFishPullingPastTheLinesTensionStrainsThenBreaksItOnceAndANewHookComes()
	{
		TestGame.Reset();
		Player.Current.Gear.Equip(GearFactory.CreateGear("gearBaitWorld1Premium", int.MaxValue, null));
		GameParams gameParams = TestGame.Params();
		gameParams.AddFish(Databases.FishDB.GetFishConfig("fishPike"), Rating.S);
		Fish(gameParams, () =>
		{
			FishEntity pike = Object.FindObjectOfType<FishEntity>();
			HookEntity hook = Cast();
			Bite(pike, hook);
			ReelIn(hook);
			int strain = _sent.FindIndex(m => m is MessageLineStrain);
			Assert.InRange(strain, 0, _sent.FindIndex(m => m is MessageLineBreak));
			Assert.Single(_sent.OfType<MessageLineBreak>());
			Assert.Same(FishStateFlee.Instance, pike.SM.CurrentState);
			Assert.Single(_sent.OfType<MessageHookReady>());
			Assert.Null(Object.FindObjectOfType<HookEntity>().Body);
		});
	}
}
