// Stands in for the Unity engine's Animator: it keeps its parameters (a trigger reads as a bool
// until reset); there is no controller, so no state ever changes. Not the real engine.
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
		public void SetFloat(string name, float value) { _parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetBool(string name, bool value) { _parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetTrigger(string name) { _parameters[name] = true; }
		public void ResetTrigger(string name) { _parameters[name] = false; }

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
