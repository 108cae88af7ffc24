// Stands in for the Unity engine's UI Button: it calls its onClick listeners when the host clicks
// it; a press and a release change nothing drawn. Not the real engine.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();

		public virtual void OnPointerDown(PointerEventData eventData)
		{
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
		}
	}
}
