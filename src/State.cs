/// <summary>
/// One state of a StateMachine for owners of type T. HandleMessage returns true when the state
/// used the message.
/// </summary>
public abstract class State<T>
{
	public abstract void OnEnter(T owner);

	public abstract void OnExecute(T owner);

	public abstract void OnExit(T owner);

	public virtual bool HandleMessage(T owner, Message message)
	{
		return false;
	}
}
