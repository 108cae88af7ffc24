using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The player's fisher on the boat. It holds the equipped rod, with the equipped reel, and the hook
/// baited with the equipped bait; the fishing line is drawn while the hook is out. It fishes from
/// the player's touches: a touch released while the hook is ready casts toward it, a touch while
/// the hook is out dashes the hook, and holding it once the hook is in the water reels in.
/// </summary>
public class FisherEntity : Entity
{
	private const string PrefabPath = "FisherEntity";
	private const string HookPrefabPath = "HookEntity";
	/// <summary>
	/// Radius of the hook's collider: a small point, so that fish touch it only when they go for it.
	/// </summary>
	private const float HookRadius = 0.1f;
	/// <summary>
	/// How near the rod tip a reeled hook comes out of the water.
	/// </summary>
	private const float LandDistance = 0.5f;
	/// <summary>
	/// The line that the reel takes in each second for each unit of reel speed, shared by the mass
	/// on the line: an empty hook comes up quickly, a heavy fish slowly.
	/// </summary>
	private const float ReelRate = 10f;
	/// <summary>
	/// The share of the line's tension from which the line is strained.
	/// </summary>
	private const float StrainWarning = 0.8f;

	private RodEntity _rod;
	private HookEntity _hook;
	private FishingLineRenderer _line;
	private FisherAnimator _animator;
	private GameCameraController _camera;
	private bool _aiming;
	private bool _reeling;
	private bool _strained;
	/// <summary>
	/// How much line is out: what the hook has pulled out, up to the line's length; reeling takes it in.
	/// </summary>
	private float _lineOut;

	/// <summary>
	/// The fisher at the anchor (the boat's), with its rod, reel and hook.
	/// </summary>
	public static FisherEntity Create(GameCameraController camera, Transform anchor)
	{
		GameObject obj = Object.Instantiate(Resources.Load(PrefabPath), anchor.position, Quaternion.identity) as GameObject;
		FisherEntity fisher = obj.GetComponent<FisherEntity>();
		fisher.transform.SetParent(anchor, true);
		fisher._camera = camera;
		fisher._rod = fisher.CreateRod();
		fisher._hook = fisher.CreateHook();
		return fisher;
	}

	/// <summary>
	/// A hook on the rod tip, baited with the equipped bait.
	/// </summary>
	private HookEntity CreateHook()
	{
		GameObject hook = Object.Instantiate(Resources.Load<GameObject>(HookPrefabPath));
		hook.GetComponentInChildren<CircleCollider2D>().radius = HookRadius;
		return hook.GetComponent<HookEntity>().Setup(this, Player.Current.Gear.GetEquippedByType(GearType.bait));
	}

	public Transform GetRodTipAnchor()
	{
		return _rod._tipAnchor;
	}

	protected override void OnAwake()
	{
		_animator = GetComponentInChildren<FisherAnimator>();
	}

	protected override void OnEnable()
	{
		GameEvents.GearVisualsChangedEvent += OnGearVisualsChanged;
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		GameEvents.GearVisualsChangedEvent -= OnGearVisualsChanged;
		base.OnDisable();
	}

	private void Update()
	{
		// A broken line took the hook.
		if (_hook == null)
		{
			NextHook();
		}
		if (AutoSingleton<InputManager>.Instance.IsTouchInputEnabled)
		{
			TakeTouch();
		}
		if (_line == null && _hook.Body != null)
		{
			_line = new GameObject("FishingLine").AddComponent<FishingLineRenderer>();
			_line.Setup(GetRodTipAnchor(), _hook.Body);
		}
	}

	/// <summary>
	/// The hook is ready until it is cast, when it gets its body.
	/// </summary>
	private void TakeTouch()
	{
		Vector2 touch = _camera.GetCamera().ScreenToWorldPoint(Input.mousePosition);
		bool ready = _hook.Body == null;
		if (Input.GetMouseButtonDown(0))
		{
			_aiming = ready;
			if (!ready)
			{
				Message.Send(new MessageHookDashInput(this, _hook, (touch - _hook.Position).normalized, 1f));
			}
		}
		if (Input.GetMouseButton(0) && !ready && !_reeling && _hook.IsInWater())
		{
			SetReeling(true);
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (_aiming && ready)
			{
				Cast(touch - (Vector2)GetRodTipAnchor().position);
			}
			else if (_reeling)
			{
				SetReeling(false);
			}
			_aiming = false;
		}
	}

	/// <summary>
	/// Toward the aimed point, as far as it (up to the cast distance), for one charge of the bait.
	/// </summary>
	private void Cast(Vector2 aim)
	{
		if (!_hook.Bait.Consume())
		{
			return;
		}
		float castDistance = GetAttribute(FisherAttribute.CastDistance);
		float power = Mathf.Clamp01(aim.magnitude / castDistance);
		Message.Send(new MessageLineCast(this, _hook, aim.normalized, power));
		Message.Send(new MessageHookShot(this, _hook, aim.normalized * power * castDistance));
	}

	private void SetReeling(bool reeling)
	{
		_reeling = reeling;
		Message.Send(new MessageReel(this, _hook, reeling));
	}

	/// <summary>
	/// Holds the hook within the line that is out; while reeling, takes the line in, lands the hook
	/// at the rod tip, and strains or breaks the line when a hooked fish pulls against it.
	/// </summary>
	private void FixedUpdate()
	{
		if (_hook == null || _hook.Body == null)
		{
			return;
		}
		Vector2 fromTip = _hook.Swivel.position - (Vector2)GetRodTipAnchor().position;
		float reeled = GetAttribute(FisherAttribute.ReelSpeed) * ReelRate / _hook.GetTotalMass() * Time.deltaTime;
		_lineOut = Mathf.Min(fromTip.magnitude, _reeling ? _lineOut - reeled : GetAttribute(FisherAttribute.LineLength));
		if (fromTip.magnitude > _lineOut)
		{
			_hook.Swivel.position -= fromTip - fromTip.normalized * _lineOut;
			_hook.Swivel.velocity -= fromTip.normalized * Mathf.Max(0f, Vector2.Dot(_hook.Swivel.velocity, fromTip.normalized));
		}
		if (!_reeling)
		{
			return;
		}
		if (_lineOut < LandDistance)
		{
			Land();
			return;
		}
		FishEntity fish = _hook.GetHookedEntity() as FishEntity;
		float strain = fish != null ? Vector2.Dot(fish.GetSteering(), fromTip.normalized) / GetAttribute(FisherAttribute.LineTensionMax) : 0f;
		bool strained = strain >= StrainWarning;
		if (strained && !_strained)
		{
			Message.Send(new MessageLineStrain(this, _hook));
		}
		_strained = strained;
		if (strain > 1f)
		{
			SetReeling(false);
			Message.Send(new MessageLineBreak(this, _hook));
		}
	}

	/// <summary>
	/// The hooked fish is caught, or nothing is; then a new hook is made.
	/// </summary>
	private void Land()
	{
		Entity hooked = _hook.GetHookedEntity();
		Message.Send(hooked != null ? (Message)new MessageCatchedEntity(this, hooked) : new MessageCatchNothing(this, _hook));
		NextHook();
	}

	/// <summary>
	/// The old hook and its line go; a new hook is ready on the rod tip.
	/// </summary>
	private void NextHook()
	{
		if (_hook != null)
		{
			_hook.Destroy();
		}
		if (_line != null)
		{
			Destroy(_line.gameObject);
		}
		_reeling = false;
		_strained = false;
		_hook = CreateHook();
		Message.Send(new MessageHookReady(this, _hook));
	}

	/// <summary>
	/// The attribute of all the equipped gear, powers applied.
	/// </summary>
	private float GetAttribute(FisherAttribute attribute)
	{
		float value = 0f;
		foreach (GearType type in Enum.GetValues(typeof(GearType)))
		{
			Gear gear = Player.Current.Gear.GetEquippedByType(type);
			if (gear != null)
			{
				value += gear.GetAttribute(GearPowerContext.GetAttributeContext(gear, attribute));
			}
		}
		return value;
	}

	public override void OnMessage(Message message)
	{
		if (message is MessageHookShot && message.To == _hook)
		{
			_animator.SetAnimationState(FisherAnimationState.cast);
		}
		else if (message is MessageFishFight)
		{
			_animator.SetAnimationState((message as MessageFishFight).IsFighting ? FisherAnimationState.struggle : FisherAnimationState.normal);
		}
	}

	/// <summary>
	/// The equipped rod in the fisher's hands, with the equipped reel on it.
	/// </summary>
	private RodEntity CreateRod()
	{
		RodEntity rod = Player.Current.Gear.GetEquippedByType(GearType.rod).Instantiate().GetComponent<RodEntity>();
		rod.transform.SetParent(transform, false);
		rod.UpdateReel(CreateReel());
		return rod;
	}

	private ReelEntity CreateReel()
	{
		return Player.Current.Gear.GetEquippedByType(GearType.reel).Instantiate().GetComponent<ReelEntity>();
	}

	/// <summary>
	/// A new rod takes the hook (unless a broken line took it) from the old one before the old one
	/// goes; the hook then puts itself on the new tip, and the line is drawn again from there. A new
	/// reel goes on the rod.
	/// </summary>
	private void OnGearVisualsChanged(GearType type)
	{
		if (type == GearType.rod)
		{
			RodEntity oldRod = _rod;
			_rod = CreateRod();
			if (_hook != null)
			{
				_hook.transform.SetParent(GetRodTipAnchor(), true);
			}
			Destroy(oldRod.gameObject);
			if (_line != null)
			{
				Destroy(_line.gameObject);
			}
		}
		else if (type == GearType.reel)
		{
			_rod.UpdateReel(CreateReel());
		}
	}
}
