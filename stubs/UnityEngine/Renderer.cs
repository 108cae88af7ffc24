// Stands in for the Unity engine's Renderer: its sorting order; nothing is drawn. Not the real engine.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}
}
