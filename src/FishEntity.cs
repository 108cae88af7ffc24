using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fish of the location: its profile, its state machine (FishState*), its steering, memory and
/// senses. Once it bites a hook it follows the hook's body and pulls it until it is caught, gets
/// away or dies. An unhooked fish leaves when its profile's lifetime runs out.
/// </summary>
public class FishEntity : GameEntity
{
	/// <summary>
	/// Linear drag of the water on a swimming fish.
	/// </summary>
	private const float WaterDrag = 2f;
	/// <summary>
	/// Radius of the fish's collider (its mouth) before scaling. Scaled and added to the hook's, it
	/// stays under the smallest orbit of FishStateInspect, so a fish circling the hook does not
	/// bump into it.
	/// </summary>
	private const float MouthRadius = 0.2f;

	/// <summary>
	/// The child the hook's sprites move under when the line breaks.
	/// </summary>
	public Transform _pivot;

	private Vector2 _steeringForce;
	private Entity _targetEntity;
	private Vector2 _targetPosition;
	private bool _hasTargetPosition;
	private HookEntity _bitHook;
	private bool _passive;
	private bool _caught;
	private bool _dead;
	private string _worldId;

	public FishProfile Profile
	{
		get; private set;
	}

	public FishConfig Config
	{
		get; private set;
	}

	public StateMachine<FishEntity> SM
	{
		get; private set;
	}

	public FishSteering Steering
	{
		get; private set;
	}

	public FishBrain Brain
	{
		get; private set;
	}

	public FishAnimator Animator
	{
		get; private set;
	}

	/// <summary>
	/// Set when a MessageAttractSpecificFish reaches this fish: its attack ignores losing sight and
	/// tiring.
	/// </summary>
	public bool ShouldForceAttack
	{
		get; private set;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		SM = new StateMachine<FishEntity>(this);
		Steering = new FishSteering(this);
		Brain = new FishBrain();
		Animator = GetComponentInChildren<FishAnimator>();
		GetComponent<CircleCollider2D>().radius = MouthRadius;
	}

	/// <summary>
	/// Sizes and weighs the fish from its profile, and starts it wandering.
	/// </summary>
	public FishEntity Setup(FishProfile profile)
	{
		Profile = profile;
		Config = profile.Config;
		_worldId = Databases.LocationDB.GetLocationConfig(Config.LocationId).WorldId;
		_transform.localScale = Vector3.one * profile.GetVisualScale();
		_body.mass = profile.GetMass();
		_body.gravityScale = 0f;
		_body.drag = WaterDrag;
		SM.SetGlobalState(FishStateGlobal.Instance);
		SM.ChangeState(FishStateWander.Instance);
		return this;
	}

	public override void OnMessage(Message message)
	{
		if (message is MessageAttractSpecificFish && message.To == this)
		{
			ShouldForceAttack = true;
		}
		SM.HandleMessage(message);
	}

	private void Update()
	{
		SM.Update();
		if (!IsHooked() && !_caught && Profile.Lifetime.GetRemainingTime() <= 0f)
		{
			Message.Send(new MessageFishDespawned(this, null));
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Swims by the steering force; on a hook it rides with the hook's body and pulls it instead,
	/// unless resting.
	/// </summary>
	private void FixedUpdate()
	{
		_steeringForce = Steering.Calculate();
		if (IsHooked())
		{
			_body.position = _bitHook.Body.position;
			_body.velocity = _bitHook.Body.velocity;
			if (!_passive)
			{
				_bitHook.ApplyForce(_steeringForce);
			}
		}
		else
		{
			_body.AddForce(_steeringForce);
		}
		CheckForSplash();
	}

	public Vector2 GetSteering()
	{
		return _steeringForce;
	}

	public float GetMaxForce()
	{
		return Profile.GetMaxForce();
	}

	/// <summary>
	/// Says what the fish thinks (MessageEntitySay to nobody in particular).
	/// </summary>
	public void Think(string text)
	{
		Message.Send(new MessageEntitySay(this, null, text));
	}

	#region Targets

	public void SetTarget(Entity entity)
	{
		_targetEntity = entity;
		_targetPosition = entity.Position;
		_hasTargetPosition = false;
	}

	public void SetTarget(Vector2 position)
	{
		_targetEntity = null;
		_targetPosition = position;
		_hasTargetPosition = true;
	}

	public void ClearTarget()
	{
		_targetEntity = null;
		_hasTargetPosition = false;
	}

	/// <summary>
	/// A targeted entity that has been destroyed is no target any more.
	/// </summary>
	public bool HasTarget()
	{
		return _targetEntity != null || _hasTargetPosition;
	}

	public bool TargetIs(Entity entity)
	{
		return entity != null && _targetEntity == entity;
	}

	public Entity GetTargetEntity()
	{
		return _targetEntity;
	}

	/// <summary>
	/// The targeted entity's position, or the last one known once it is gone.
	/// </summary>
	public Vector2 GetTargetPosition()
	{
		if (_targetEntity != null)
		{
			_targetPosition = _targetEntity.Position;
		}
		return _targetPosition;
	}

	#endregion

	#region Senses

	public bool InVisualRange(Vector2 position)
	{
		return InRange(position, Config.Species.VisualRange);
	}

	public bool InDangerRange(Vector2 position)
	{
		return InRange(position, Config.Species.DangerRange);
	}

	public bool InHearingRange(Vector2 position)
	{
		return InRange(position, Config.Species.HearingRange);
	}

	private bool InRange(Vector2 position, float range)
	{
		return (position - Position).sqrMagnitude <= range * range;
	}

	/// <summary>
	/// The other live entities in visual range.
	/// </summary>
	public List<Entity> GetSeenEntities()
	{
		List<Entity> seen = Entity.GetLiveEntities();
		seen.RemoveAll(e => e == this || !InVisualRange(e.Position));
		return seen;
	}

	/// <summary>
	/// Only food the fish could bite draws it, and then only as often as its species is curious.
	/// </summary>
	public bool IsCuriousAbout(Entity entity)
	{
		return CanBite(entity) && Random.value < Config.Species.Curiosity;
	}

	/// <summary>
	/// A free hook whose bait suits the fish, or, for fish eaters, a smaller live fish.
	/// </summary>
	public bool CanBite(Entity entity)
	{
		HookEntity hook = entity as HookEntity;
		if (hook != null)
		{
			return hook.IsAvailable() && IsGoodFood(hook);
		}
		FishEntity prey = entity as FishEntity;
		return prey != null && Config.Species.FavFood == FoodType.fish && !prey._dead && !prey._caught
			&& prey.Profile.GetLength() < Profile.GetLength();
	}

	/// <summary>
	/// The food type is the favourite one (any when the species has none), its rarity is at least
	/// the fish's minus one, and it is from no world in particular or from the fish's world.
	/// </summary>
	private bool IsGoodFood(IFishFood food)
	{
		FoodType favFood = Config.Species.FavFood;
		string foodWorldId = food.GetFoodWorldId();
		return (favFood == FoodType.none || food.GetFoodType() == favFood)
			&& (int)food.GetFoodRarity() >= (int)Config.Rarity - 1
			&& (string.IsNullOrEmpty(foodWorldId) || foodWorldId == _worldId);
	}

	/// <summary>
	/// Asked each frame while the fish looks at its food: it makes up its mind at a rate of its
	/// species' curiosity per second, or at once while the FishAlwaysBite cheat is on.
	/// </summary>
	public bool WantsToBite(Entity entity)
	{
		return CanBite(entity) && (Random.value < Config.Species.Curiosity * Time.deltaTime || AutoSingleton<CheatsManager>.Instance.FishAlwaysBite.IsOn);
	}

	#endregion

	#region Hook

	/// <summary>
	/// A bitten hook holds the fish from now on; the message tells the hook and the other fish.
	/// </summary>
	public void Bite(Entity entity)
	{
		HookEntity hook = entity as HookEntity;
		if (hook != null)
		{
			_bitHook = hook;
			_body.isKinematic = true;
		}
		Message.Send(new MessageFishBite(this, entity));
	}

	public bool IsHooked()
	{
		return _bitHook != null;
	}

	public HookEntity GetBitHook()
	{
		return _bitHook;
	}

	/// <summary>
	/// Off the hook: a caught fish stays still where it was landed, a fish that got away swims
	/// again.
	/// </summary>
	public void Unhook(bool caught)
	{
		_bitHook = null;
		_caught = caught;
		_body.isKinematic = caught;
		_body.velocity = Vector2.zero;
	}

	/// <summary>
	/// Let go by the hook (a zap) rather than by a broken line.
	/// </summary>
	public void Release()
	{
		Unhook(false);
	}

	/// <summary>
	/// Stops the fish where it is; a dead fish is no prey.
	/// </summary>
	public void Die()
	{
		_dead = true;
		_body.velocity = Vector2.zero;
	}

	/// <summary>
	/// A passive hooked fish rests and does not pull on the hook.
	/// </summary>
	public void SetPassive(bool passive)
	{
		_passive = passive;
	}

	#endregion
}
