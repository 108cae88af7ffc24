// Stands in for the Unity engine's Canvas: its sorting order and camera; nothing is drawn. Not the
// real engine.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public Camera worldCamera { get; set; }
	}
}
