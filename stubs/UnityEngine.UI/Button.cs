// Stands in for the Unity engine's UI Button: it knows whether it is held down, and calls its
// onClick listeners when the host clicks it. Not the real engine.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool IsPressed { get; private set; }

		public UnityEvent onClick { get; } = new UnityEvent();

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			IsPressed = true;
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			IsPressed = false;
		}
	}
}
