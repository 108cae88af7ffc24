// Stands in for the Unity engine's MonoBehaviour: the base of the game's scripts, whose messages
// (Awake, Start, Update...) the host's frames call by name, and its coroutines. Not the real engine.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			EngineHost.StartCoroutine(coroutine);
			return coroutine;
		}
	}
}
