/*
 * Sets the assigned fisher animator, if any, to its big-struggle animation once at start.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MenuBoot : MonoBehaviour 
{
	[SerializeField] private FisherAnimator _animator;

	private void Start()
	{
		if(_animator != null)
		{
			_animator.SetAnimationState(FisherAnimationState.bigStruggle);
		}
	}
}
