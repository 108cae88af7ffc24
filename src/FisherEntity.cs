using UnityEngine;

/// <summary>
/// The player's fisher on the boat. It holds the equipped rod, with the equipped reel, and the hook
/// baited with the equipped bait; the fishing line is drawn once a cast has given the hook its body.
/// </summary>
public class FisherEntity : Entity
{
	private const string PrefabPath = "FisherEntity";
	private const string HookPrefabPath = "HookEntity";
	/// <summary>
	/// Radius of the hook's collider: a small point, so that fish touch it only when they go for it.
	/// </summary>
	private const float HookRadius = 0.1f;

	private RodEntity _rod;
	private HookEntity _hook;
	private FishingLineRenderer _line;
	private FisherAnimator _animator;

	/// <summary>
	/// The fisher at the anchor (the boat's), with its rod, reel and hook.
	/// </summary>
	public static FisherEntity Create(GameCameraController camera, Transform anchor)
	{
		GameObject obj = Object.Instantiate(Resources.Load(PrefabPath), anchor.position, Quaternion.identity) as GameObject;
		FisherEntity fisher = obj.GetComponent<FisherEntity>();
		fisher.transform.SetParent(anchor, true);
		fisher._rod = fisher.CreateRod();
		GameObject hook = Object.Instantiate(Resources.Load<GameObject>(HookPrefabPath));
		hook.GetComponentInChildren<CircleCollider2D>().radius = HookRadius;
		fisher._hook = hook.GetComponent<HookEntity>().Setup(fisher, Player.Current.Gear.GetEquippedByType(GearType.bait));
		return fisher;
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
		if (_line == null && _hook.Body != null)
		{
			_line = new GameObject("FishingLine").AddComponent<FishingLineRenderer>();
			_line.Setup(GetRodTipAnchor(), _hook.Body);
		}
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
