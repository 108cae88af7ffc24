using System;
using System.Collections;
using UnityEngine;

public static class MonoBehaviourExtensions
{
	/// <summary>
	/// Runs the action one frame later, on this behaviour's coroutines.
	/// </summary>
	public static Coroutine YieldAndExecute(this MonoBehaviour behaviour, Action action)
	{
		return behaviour.StartCoroutine(YieldAndExecuteCR(action));
	}

	private static IEnumerator YieldAndExecuteCR(Action action)
	{
		yield return null;
		action();
	}
}
