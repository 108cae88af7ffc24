// Stands in for the Unity engine's Camera: its settings; nothing is rendered. Not the real engine.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
	}
}
