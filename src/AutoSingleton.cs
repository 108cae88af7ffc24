using UnityEngine;

/// <summary>
/// A singleton that makes itself on first use: Instance creates an object named after the type,
/// holding the component, when none is live.
/// </summary>
public abstract class AutoSingleton<T> : Singleton<T> where T : AutoSingleton<T>
{
	public new static T Instance
	{
		get
		{
			if (_instance == null)
			{
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
