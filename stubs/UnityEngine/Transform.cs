// Stands in for the Unity engine's Transform: position, rotation and scale, and the parent/child
// hierarchy. A world position is the parent's world position plus the local one (the hierarchy
// carries no rotation or scale). Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		[NonSerialized] private Transform _parent;
		[NonSerialized] private readonly List<Transform> _children = new List<Transform>();
		private Vector3 _localPosition;
		private Quaternion _rotation = Quaternion.identity;
		private Vector3 _localScale = Vector3.one;

		internal Transform()
		{
			hasChanged = true;
		}

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; hasChanged = true; }
		}

		public Quaternion rotation
		{
			get { return _rotation; }
			set { _rotation = value; hasChanged = true; }
		}

		public Vector3 localScale
		{
			get { return _localScale; }
			set { _localScale = value; hasChanged = true; }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
		}

		public bool hasChanged { get; set; }

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		public Transform Find(string name)
		{
			return _children.Find((Transform t) => t.name == name);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == _parent)
			{
				return;
			}
			Vector3 world = position;
			if (_parent != null)
			{
				_parent._children.Remove(this);
			}
			_parent = parent;
			if (parent != null)
			{
				parent._children.Add(this);
			}
			if (worldPositionStays)
			{
				position = world;
			}
			hasChanged = true;
			foreach (Component c in gameObject.Components())
			{
				if (c._awoken)
				{
					EngineHost.Call(c, "OnTransformParentChanged");
				}
			}
		}

		/// <summary>
		/// Moves the place, parent and children of the transform this one replaces (a RectTransform
		/// added to an object that had a plain Transform).
		/// </summary>
		internal void TakeOver(Transform old)
		{
			_localPosition = old._localPosition;
			_rotation = old._rotation;
			_localScale = old._localScale;
			_parent = old._parent;
			if (_parent != null)
			{
				_parent._children[_parent._children.IndexOf(old)] = this;
			}
			foreach (Transform child in old._children)
			{
				child._parent = this;
				_children.Add(child);
			}
			old._children.Clear();
			old._destroyed = true;
		}

		internal override void CopyFieldsFrom(Component source, Dictionary<Object, Object> map)
		{
			Transform t = (Transform)source;
			_localPosition = t._localPosition;
			_rotation = t._rotation;
			_localScale = t._localScale;
		}
	}
}
