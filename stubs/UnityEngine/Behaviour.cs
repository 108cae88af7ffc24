// Stands in for the Unity engine's Behaviour: the enabled flag, with OnEnable/OnDisable when it
// changes on a live object. Not the real engine.
using System;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled)
				{
					return;
				}
				_enabled = value;
				if (_awoken && gameObject.activeInHierarchy)
				{
					EngineHost.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return _enabled && !_destroyed && gameObject.activeInHierarchy; }
		}
	}
}
