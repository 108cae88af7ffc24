// Stands in for the Unity engine's PointerEventData: a press or release handed to a button. Not the
// real engine.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}
}
