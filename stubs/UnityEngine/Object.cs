// Stands in for the Unity engine's UnityEngine.Object: names, Destroy, Instantiate, the
// "Unity null" of destroyed objects and the object search. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool _destroyed;
		[NonSerialized] internal bool _destroying;
		[NonSerialized] private string _name;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj._destroyed && !obj._destroying)
			{
				obj._destroying = true;
				obj.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			_destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject._keepOnLoad = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, (Transform t) => { t.position = position; t.rotation = rotation; });
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate(original, null);
		}

		private static Object Instantiate(Object original, Action<Transform> place)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = GameObject.CloneHierarchy(source, null, map);
			clone.name = source.name + "(Clone)";
			if (place != null)
			{
				place(clone.transform);
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					((Component)pair.Value).CopyFieldsFrom((Component)pair.Key, map);
				}
			}
			clone.Activate();
			return component != null ? map[component] : clone;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.LiveObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (go is T)
				{
					found.Add(go as T);
				}
				foreach (Component c in go.Components())
				{
					if (c is T)
					{
						found.Add(c as T);
					}
				}
			}
			return found.ToArray();
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a._destroyed;
			bool bNull = ReferenceEquals(b, null) || b._destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : (other == null && _destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}
}
