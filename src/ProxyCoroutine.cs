using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines on a lasting object, so they outlive the object that started them.
/// </summary>
public class ProxyCoroutine : AutoSingleton<ProxyCoroutine>
{
	protected override void OnAwake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public static Coroutine Go(Func<IEnumerator> routine)
	{
		return Instance.StartCoroutine(routine());
	}
}
