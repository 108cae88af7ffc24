using UnityEngine;

/// <summary>
/// A singleton made from its prefab: Instance instantiates the Resources prefab named after the
/// type when none is live.
/// </summary>
public abstract class PrefabSingleton<T> : Singleton<T> where T : PrefabSingleton<T>
{
	public new static T Instance
	{
		get
		{
			if (_instance == null)
			{
				Object.Instantiate(Resources.Load<GameObject>(typeof(T).Name));
			}
			return _instance;
		}
	}
}
