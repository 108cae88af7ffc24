// Stands in for the Unity engine's GameObject: components, children through the transform, the
// active flag and the engine messages that follow from adding, activating and destroying. Not the
// real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] private readonly List<Component> _components = new List<Component>();
		[NonSerialized] private bool _active = true;
		[NonSerialized] internal bool _isPrefab;
		[NonSerialized] internal bool _keepOnLoad;
		[NonSerialized] private bool _building;

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool isPrefab)
		{
			this.name = name;
			_isPrefab = isPrefab;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
			if (!isPrefab)
			{
				EngineHost.Register(this);
			}
		}

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// This stub accepts any int, unlike Unity, which logs an error for a layer outside 0 to
		/// 31.
		/// </summary>
		public int layer { get; set; }

		public bool activeInHierarchy
		{
			get { return _active && !_isPrefab && !_building && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal List<Component> Components()
		{
			return new List<Component>(_components);
		}

		public void SetActive(bool value)
		{
			if (value == _active)
			{
				return;
			}
			List<GameObject> hierarchy = Hierarchy();
			List<bool> before = hierarchy.ConvertAll((GameObject go) => go.activeInHierarchy);
			_active = value;
			for (int i = 0; i < hierarchy.Count; i++)
			{
				if (before[i] != hierarchy[i].activeInHierarchy)
				{
					hierarchy[i].ActiveChanged(!before[i]);
				}
			}
		}

		private void ActiveChanged(bool active)
		{
			foreach (Component c in Components())
			{
				if (active)
				{
					EngineHost.Awaken(c);
				}
				else if (c is Behaviour && ((Behaviour)c).enabled && c._awoken)
				{
					EngineHost.Call(c, "OnDisable");
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = AddComponentSilently(type);
			if (activeInHierarchy)
			{
				EngineHost.Awaken(c);
			}
			return c;
		}

		private Component AddComponentSilently(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (!type.IsInstanceOfType(transform))
				{
					ReplaceTransform((Transform)Activator.CreateInstance(type, true));
				}
				return transform;
			}
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type required in require.Types())
				{
					if (GetComponent(required) == null)
					{
						AddComponent(required);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			_components.Add(c);
			return c;
		}

		private void ReplaceTransform(Transform replacement)
		{
			Transform old = transform;
			replacement.gameObject = this;
			replacement.TakeOver(old);
			_components[_components.IndexOf(old)] = replacement;
			transform = replacement;
		}

		internal void RemoveComponent(Component c)
		{
			_components.Remove(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return _components.Find((Component c) => type.IsInstanceOfType(c));
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Hierarchy())
			{
				if (includeInactive || go.activeInHierarchy || go._isPrefab || go._building)
				{
					foreach (Component c in go._components)
					{
						if (c is T)
						{
							found.Add((T)(object)c);
						}
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// This stub also searches inactive objects, unlike Unity, whose default skips inactive
		/// ones.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return EngineHost.LiveObjects().Find((GameObject go) => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// This object and every object under it, parents before children.
		/// </summary>
		internal List<GameObject> Hierarchy()
		{
			List<GameObject> result = new List<GameObject> { this };
			for (int i = 0; i < transform.childCount; i++)
			{
				result.AddRange(transform.GetChild(i).gameObject.Hierarchy());
			}
			return result;
		}

		/// <summary>
		/// Copies the object and its children without waking them; the caller copies the fields and
		/// then activates the clone.
		/// </summary>
		internal static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name);
			clone._building = true;
			clone._active = source._active;
			clone.layer = source.layer;
			map[source] = clone;
			foreach (Component c in source._components)
			{
				map[c] = c is Transform ? clone.AddComponentSilently(c.GetType()) : clone.AddComponentUnchecked(c.GetType());
			}
			if (parent != null)
			{
				clone.transform.SetParent(parent, false);
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				CloneHierarchy(source.transform.GetChild(i).gameObject, clone.transform, map);
			}
			return clone;
		}

		private Component AddComponentUnchecked(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			_components.Add(c);
			return c;
		}

		/// <summary>
		/// Ends the building of a clone: every component of the hierarchy is woken, parents first.
		/// </summary>
		internal void Activate()
		{
			List<GameObject> hierarchy = Hierarchy();
			hierarchy.ForEach((GameObject go) => go._building = false);
			foreach (GameObject go in hierarchy)
			{
				if (go.activeInHierarchy)
				{
					go.Components().ForEach(EngineHost.Awaken);
				}
			}
		}

		/// <summary>
		/// The whole hierarchy is marked first, so a Destroy called from an OnDestroy of it is not
		/// run twice.
		/// </summary>
		internal override void DestroyNow()
		{
			List<GameObject> hierarchy = Hierarchy();
			hierarchy.ForEach((GameObject go) => go._destroying = true);
			foreach (GameObject go in hierarchy)
			{
				bool active = go.activeInHierarchy;
				foreach (Component c in go.Components())
				{
					c.Teardown(active);
				}
			}
			transform.SetParent(null, true);
			foreach (GameObject go in hierarchy)
			{
				go._destroyed = true;
				EngineHost.Unregister(go);
			}
		}
	}
}
