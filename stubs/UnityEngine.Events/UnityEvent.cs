// Stands in for the Unity engine's UnityEvent: a list of listeners called in order. Not the real
// engine.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in new List<UnityAction>(_listeners))
			{
				call();
			}
		}
	}
}
