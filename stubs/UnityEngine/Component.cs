// Stands in for the Unity engine's Component: the link to its GameObject, the component search, and
// the copy of serialized fields that Instantiate makes. Not the real engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal bool _awoken;
		[NonSerialized] internal bool _started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		internal override void DestroyNow()
		{
			Teardown(gameObject.activeInHierarchy);
			gameObject.RemoveComponent(this);
		}

		/// <summary>
		/// OnDisable (when it was enabled in an active object) and OnDestroy (when it was woken), then
		/// the component reads as null.
		/// </summary>
		internal void Teardown(bool wasActive)
		{
			if (_destroyed)
			{
				return;
			}
			Behaviour behaviour = this as Behaviour;
			if (wasActive && _awoken && (behaviour == null || behaviour.enabled))
			{
				EngineHost.Call(this, "OnDisable");
			}
			if (_awoken)
			{
				EngineHost.Call(this, "OnDestroy");
			}
			_destroyed = true;
		}

		/// <summary>
		/// What Instantiate copies: the fields the engine serializes (public or [SerializeField],
		/// not [NonSerialized]); references into the copied hierarchy point at their copies.
		/// </summary>
		internal virtual void CopyFieldsFrom(Component source, Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false) || t.Namespace == "UnityEngine";
					if (!serialized || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly)
					{
						continue;
					}
					object value = field.GetValue(source);
					Object reference = value as Object;
					if (!ReferenceEquals(reference, null) && map.ContainsKey(reference))
					{
						value = map[reference];
					}
					field.SetValue(this, value);
				}
			}
		}
	}
}
