using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves its object by Velocity each frame. Once given a target it accelerates toward it, and on
/// reaching it calls back and destroys its object.
/// </summary>
public class MovingBody : MonoBehaviour
{
	/// <summary>
	/// The target counts as reached within this distance, or within the next frame's step.
	/// </summary>
	private const float REACH_DISTANCE = 0.1f;

	/// <summary>
	/// Slows the body while it is pulled, so it closes in instead of circling the target.
	/// </summary>
	private const float PULL_DRAG = 5f;

	private Transform _target;
	private float _force;
	private Action _onReached;

	public Vector2 Velocity { get; set; }

	public UnityEvent OnDestroyEvent = new UnityEvent();

	public void SetTarget(Transform target, float force, Action onReached)
	{
		_target = target;
		_force = force;
		_onReached = onReached;
	}

	private void Update()
	{
		if (_target != null)
		{
			Vector2 toTarget = _target.position - transform.position;
			if (toTarget.magnitude <= Mathf.Max(REACH_DISTANCE, Velocity.magnitude * Time.deltaTime))
			{
				_onReached();
				Destroy(gameObject);
				return;
			}
			Velocity += (toTarget.normalized * _force - Velocity * PULL_DRAG) * Time.deltaTime;
		}
		transform.position += (Vector3)(Velocity * Time.deltaTime);
	}

	private void OnDestroy()
	{
		OnDestroyEvent.Invoke();
	}
}
