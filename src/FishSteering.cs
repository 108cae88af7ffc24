using UnityEngine;

/// <summary>
/// Sums a fish's active behaviours into one force, capped by the fish's max force. The urgency
/// scales the seek and flee parts; the other parts have fixed weights.
/// </summary>
public class FishSteering
{
	private const float WanderWeight = 0.5f;
	/// <summary>
	/// Largest turn of the wander heading in one physics step, in radians.
	/// </summary>
	private const float WanderJitter = 0.3f;
	private const float OrbitWeight = 0.75f;
	private const float DepthWeight = 0.5f;
	/// <summary>
	/// Other fish closer than this push the fish away, the harder the closer.
	/// </summary>
	private const float NeighbourDistance = 1.5f;
	/// <summary>
	/// Closer than this under the surface, the fish is pushed down at full force.
	/// </summary>
	private const float SurfaceMargin = 0.5f;

	private FishEntity _fish;
	private FishSteeringBehavior _behaviors;
	private Urgency _seekUrgency;
	private Urgency _fleeUrgency;
	private float _orbitDistance;
	private float _wanderAngle;
	private Rect _bounds;

	public FishSteering(FishEntity fish)
	{
		_fish = fish;
		_wanderAngle = Random.Range(0f, 2f * Mathf.PI);
	}

	public void SetBehaviors(FishSteeringBehavior behaviors)
	{
		_behaviors = behaviors;
	}

	public void ClearBehaviors()
	{
		_behaviors = FishSteeringBehavior.None;
	}

	public void SetSeekUrgency(Urgency urgency)
	{
		_seekUrgency = urgency;
	}

	public void SetFleeUrgency(Urgency urgency)
	{
		_fleeUrgency = urgency;
	}

	public Urgency GetFleeUrgency()
	{
		return _fleeUrgency;
	}

	public void SetOrbitDistance(float distance)
	{
		_orbitDistance = distance;
	}

	/// <summary>
	/// The area of the location the fish keeps to (GameplayLocation gives its fish spawn area).
	/// </summary>
	public void SetBounds(Rect bounds)
	{
		_bounds = bounds;
	}

	/// <summary>
	/// The force of the active behaviours for this physics step.
	/// </summary>
	public Vector2 Calculate()
	{
		float maxForce = _fish.GetMaxForce();
		Vector2 position = _fish.Position;
		Vector2 force = Vector2.zero;

		if (_fish.HasTarget())
		{
			Vector2 toTarget = _fish.GetTargetPosition() - position;
			if (Has(FishSteeringBehavior.Seek))
			{
				force += toTarget.normalized * maxForce * UrgencyFactor(_seekUrgency);
			}
			if (Has(FishSteeringBehavior.Flee))
			{
				force -= toTarget.normalized * maxForce * UrgencyFactor(_fleeUrgency);
			}
			if (Has(FishSteeringBehavior.Orbit))
			{
				// Closes in or backs off to the orbit distance while going round the target.
				Vector2 radial = toTarget.normalized;
				Vector2 tangent = new Vector2(-radial.y, radial.x);
				float gap = Mathf.Clamp(toTarget.magnitude - _orbitDistance, -1f, 1f);
				force += (radial * gap + tangent).normalized * maxForce * OrbitWeight;
			}
		}
		if (Has(FishSteeringBehavior.Wander))
		{
			_wanderAngle += Random.Range(-WanderJitter, WanderJitter);
			force += new Vector2(Mathf.Cos(_wanderAngle), Mathf.Sin(_wanderAngle)) * maxForce * WanderWeight;
		}
		if (Has(FishSteeringBehavior.Avoid))
		{
			force += Avoidance(position) * maxForce;
		}
		if (Has(FishSteeringBehavior.AvoidSurface))
		{
			force += SurfaceAvoidance(position) * maxForce;
		}
		return Vector2.ClampMagnitude(force, maxForce);
	}

	private bool Has(FishSteeringBehavior behavior)
	{
		return (_behaviors & behavior) != 0;
	}

	/// <summary>
	/// Low 0.25, Mid 0.5, High 0.75, Top 1.
	/// </summary>
	private static float UrgencyFactor(Urgency urgency)
	{
		return ((int)urgency + 1) / 4f;
	}

	/// <summary>
	/// Away from close fish, and back inside the bounds when out of them.
	/// </summary>
	private Vector2 Avoidance(Vector2 position)
	{
		Vector2 push = Vector2.zero;
		foreach (Entity entity in Entity.GetLiveEntities())
		{
			FishEntity other = entity as FishEntity;
			if (other != null && other != _fish)
			{
				Vector2 away = position - other.Position;
				float distance = away.magnitude;
				if (distance < NeighbourDistance)
				{
					push += away.normalized * (1f - distance / NeighbourDistance);
				}
			}
		}
		if (position.x < _bounds.x)
		{
			push.x += 1f;
		}
		else if (position.x > _bounds.x + _bounds.width)
		{
			push.x -= 1f;
		}
		if (position.y < _bounds.y)
		{
			push.y += 1f;
		}
		else if (position.y > _bounds.y + _bounds.height)
		{
			push.y -= 1f;
		}
		return push;
	}

	/// <summary>
	/// Toward the species' favourite depth (FavDepth units under the surface), and straight down
	/// when close under the surface or above it.
	/// </summary>
	private Vector2 SurfaceAvoidance(Vector2 position)
	{
		float depthError = -_fish.Config.Species.FavDepth - position.y;
		Vector2 push = new Vector2(0f, Mathf.Clamp(depthError, -1f, 1f) * DepthWeight);
		if (position.y > -SurfaceMargin)
		{
			push.y -= 1f;
		}
		return push;
	}
}
