using UnityEngine;

/// <summary>
/// A component of which one instance is live at a time: the last one woken. Subclasses use OnAwake,
/// OnStart and OnDestroy; a destroyed instance reads as null, so IsCreated turns false with it.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	protected static T _instance;

	public static T Instance
	{
		get { return _instance != null ? _instance : null; }
	}

	public static bool IsCreated()
	{
		return _instance != null;
	}

	private void Awake()
	{
		_instance = (T)this;
		OnAwake();
	}

	private void Start()
	{
		OnStart();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}
}
