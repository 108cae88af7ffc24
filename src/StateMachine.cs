using UnityEngine;

/// <summary>
/// Runs a global state alongside the current state of its owner. The current state gets a message
/// first; the global state gets it only when the current state did not use it.
/// </summary>
public class StateMachine<T>
{
	private T _owner;
	private float _stateStartTime;

	public StateMachine(T owner)
	{
		_owner = owner;
	}

	public State<T> CurrentState
	{
		get; private set;
	}

	public State<T> GlobalState
	{
		get; private set;
	}

	public void ChangeState(State<T> state)
	{
		if (CurrentState != null)
		{
			CurrentState.OnExit(_owner);
		}
		CurrentState = state;
		_stateStartTime = Time.time;
		CurrentState.OnEnter(_owner);
	}

	public void SetGlobalState(State<T> state)
	{
		if (GlobalState != null)
		{
			GlobalState.OnExit(_owner);
		}
		GlobalState = state;
		GlobalState.OnEnter(_owner);
	}

	/// <summary>
	/// Game seconds since the current state was entered.
	/// </summary>
	public float TimeInState()
	{
		return Time.time - _stateStartTime;
	}

	public void Update()
	{
		if (GlobalState != null)
		{
			GlobalState.OnExecute(_owner);
		}
		if (CurrentState != null)
		{
			CurrentState.OnExecute(_owner);
		}
	}

	public bool HandleMessage(Message message)
	{
		if (CurrentState != null && CurrentState.HandleMessage(_owner, message))
		{
			return true;
		}
		return GlobalState != null && GlobalState.HandleMessage(_owner, message);
	}
}
