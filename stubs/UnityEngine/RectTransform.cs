// Stands in for the Unity engine's RectTransform: a UI transform whose rect is its sizeDelta
// centred on its pivot (no anchors or layout pass). Not the real engine.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		private Vector2 _sizeDelta;

		public Vector2 sizeDelta
		{
			get { return _sizeDelta; }
			set { _sizeDelta = value; hasChanged = true; }
		}

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect
		{
			get { return new Rect(-_sizeDelta.x / 2f, -_sizeDelta.y / 2f, _sizeDelta.x, _sizeDelta.y); }
		}

		internal override void CopyFieldsFrom(Component source, System.Collections.Generic.Dictionary<Object, Object> map)
		{
			base.CopyFieldsFrom(source, map);
			_sizeDelta = ((RectTransform)source)._sizeDelta;
		}
	}
}
