using UnityEngine;

/// <summary>
/// Drives the fisher's Animator: the pose is the integer parameter "State".
/// </summary>
[RequireComponent(typeof(Animator))]
public class FisherAnimator : MonoBehaviour
{
	private Animator _animator;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void SetAnimationState(FisherAnimationState state)
	{
		_animator.SetInteger("State", (int)state);
	}
}
