/*
 * Base class for menus, driving an open and close cycle through an optional Animator. Enabling
 * sets the transition id and fires Show, or opens at once when there is no active animator. Close
 * fires Dismiss, or removes the menu at once. LateUpdate polls layer 0 for the Opened and Closed
 * states to finish each step, and Remove pops the MenuManager.
 */
using System;
using UnityEngine;

/// <summary>
/// Menus aggregate Popup logic into one manager
/// </summary>
public class Menu : MonoBehaviour 
{
	[SerializeField] private MenuTransitionIds _transition;

	protected Animator _animator; 

	public bool IsOpening { get; private set; }
	public bool IsClosing { get; private set; }

	public virtual System.Type Type
	{
		get { return this.GetType(); }
	}
	
	void Awake () 
	{
		OnAwake();	
	}
	
	protected virtual void OnAwake()
	{
		// To be overwritten
	}

	private void OnEnable() 
	{
		_animator = GetComponent<Animator>();
		// OnEnabled runs after this branch, so subclasses already see IsOpening set.
		if (_animator != null && _animator.isActiveAndEnabled)
		{
			IsOpening = true;
			_animator.SetInteger("Transition", (int)_transition);
			_animator.SetTrigger("Show");
		}
		else
		{
			OnOpened();
		}
		
		OnEnabled();
	}
	
	protected virtual void OnEnabled()
	{
		// To be overwritten
	}
	
	private void OnDisable()
	{
		OnDisabled();
	}

	protected virtual void OnDisabled()
	{
		// To be overwritten
	}
	
	public virtual void Close()
	{
		if (_animator != null && _animator.isActiveAndEnabled)
		{
			_animator.SetTrigger("Dismiss");
		}
		else
		{
			Remove();
		}
		
		// Set even when Remove ran at once; without an animator, OnLateUpdate never calls
		// OnClosed, so the flag stays true.
		IsClosing = true;
	}

	public virtual void OnOpened()
	{
		IsOpening = false;
		if (_animator != null)
		{
			_animator.SetTrigger("Start");
		}
	}
	
	public virtual void OnClosed()
	{
		IsClosing = false;
		Remove();
	}
	
	protected virtual void Remove()
	{
		AutoSingleton<MenuManager>.Instance.Pop();
	}

	private void LateUpdate()
	{
		OnLateUpdate();
	}

	protected virtual void OnLateUpdate()
	{
		// Closing is checked before opening, so if both flags are set the close finishes first
		// within the same frame.
		if(IsClosing && _animator != null)
		{
			bool isClosed = _animator.GetCurrentAnimatorStateInfo(0).IsName("Closed");
			if(isClosed)
			{
				OnClosed();
			}
		}

		if(IsOpening && _animator != null)
		{
			bool isOpened = _animator.GetCurrentAnimatorStateInfo(0).IsName("Opened");
			if(isOpened)
			{
				OnOpened();
			}
		}
	}



}
