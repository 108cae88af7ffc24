using UnityEngine;

/// <summary>
/// Drives a fish's Animator: playback speed, the mouth and the normal or disturbed skin.
/// </summary>
[RequireComponent(typeof(Animator))]
public class FishAnimator : MonoBehaviour
{
	/// <summary>
	/// The top of the speed range FishStateGlobal gives (1 to 2), used while forced.
	/// </summary>
	private const float MaxSpeed = 2f;

	private Animator _animator;
	private float _speed = 1f;
	private bool _forceMaxSpeed;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void SetSpeed(float speed)
	{
		_speed = speed;
		ApplySpeed();
	}

	/// <summary>
	/// While forced the animation plays at the top speed, whatever SetSpeed asks.
	/// </summary>
	public void SetForceMaxAnimationSpeed(bool force)
	{
		_forceMaxSpeed = force;
		ApplySpeed();
	}

	public void SetMouthOpened(bool opened)
	{
		_animator.SetBool("MouthOpened", opened);
	}

	public void SwapToNormalTexture()
	{
		_animator.SetBool("Disturbed", false);
	}

	public void SwapToDisturbedTexture()
	{
		_animator.SetBool("Disturbed", true);
	}

	private void ApplySpeed()
	{
		_animator.speed = _forceMaxSpeed ? MaxSpeed : _speed;
	}
}
