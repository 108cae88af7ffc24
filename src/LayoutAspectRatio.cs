// If this component is attached to a GameObject,
// that has a parent object that contains a RectTransform component
// then this component will set the minWidth and minHeight of a LayoutElement
// component (attached to the same GameObject)
// to a square aspect, with the size of the smaller dimension of the RectTransform rectangle.

using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LayoutElement))]
public class LayoutAspectRatio : MonoBehaviour 
{
	private LayoutElement _layout;
	private Rect _lastRect;

	private void Awake()
	{
		_layout = GetComponent<LayoutElement>();
	}

	private void Start()
	{
		// Refresh reads transform.parent, so a root object without a parent would throw here.
		Refresh();
	}

	private void Update()
	{
		// This is a patch on the fact that when rects are offset, the UI doesn't get any notice
		if(transform.hasChanged)
		{
			// Cleared first so the flag reports only changes made after this refresh.
			transform.hasChanged = false;
			Refresh();
		}
	}

	private void OnTransformParentChanged()
	{
		Refresh();	
	}
	
	private void Refresh()
	{
		RectTransform rect = transform.parent.GetComponent<RectTransform>();

		// Check if the rect has actually changed?
		if(rect != null)
		{
			// Only width and height are compared; moving the parent without resizing changes
			// nothing.
			if(_lastRect.width != rect.rect.width || _lastRect.height != rect.rect.height)
			{
				_lastRect = rect.rect;

				// Set both minWidth/minHeight and preferredWidth/preferredHeight to the same value
				// To ensure the image is uniformly square
				float sizeToUse = 0f;
				// The smaller side is used; a zero height falls back to width, so a 200x0 parent
				// gives 200.
				if(_lastRect.width > _lastRect.height && _lastRect.height > 0f)
				{
					sizeToUse = _lastRect.height;
				}
				else
				{
					sizeToUse = _lastRect.width;
				}
				_layout.minWidth = sizeToUse;
				_layout.minHeight = sizeToUse;
				_layout.preferredWidth = sizeToUse;
				_layout.preferredHeight = sizeToUse;
			}
		}
	}
}
