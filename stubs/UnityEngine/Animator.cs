// Stands in for the Unity engine's Animator: it keeps its parameters; there is no controller, so no
// state ever changes. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		[NonSerialized] private Dictionary<string, object> _parameters = new Dictionary<string, object>();

		public Animator()
		{
			speed = 1f;
		}

		public float speed { get; set; }

		public void SetInteger(string name, int value) { _parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetBool(string name, bool value) { _parameters[name] = value; }
		public void SetTrigger(string name) { _parameters[name] = true; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		private T Get<T>(string name)
		{
			object value;
			return _parameters.TryGetValue(name, out value) ? (T)value : default(T);
		}
	}
}
