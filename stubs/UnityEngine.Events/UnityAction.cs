// Stands in for the Unity engine's UnityAction. Not the real engine.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
