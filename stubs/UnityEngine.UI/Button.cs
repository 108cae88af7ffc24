// Stands in for the Unity engine's UI Button: it knows whether it is held down. Not the real engine.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public bool IsPressed { get; private set; }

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
