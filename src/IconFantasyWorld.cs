/*
 * Runs the attached Animator only until the given world has been visited, per the current player's
 * tutorials.
 */
using UnityEngine;

public class IconFantasyWorld : MonoBehaviour 
{
	private Animator _animator;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void Setup(WorldConfig worldConfig)
	{
		if(_animator != null)
		{
			_animator.enabled = !Player.Current.Tutorials.HasSpecialWorldEverBeenVisited(worldConfig);
		}
	}
}
