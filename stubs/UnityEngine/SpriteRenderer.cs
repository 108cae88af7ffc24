// Stands in for the Unity engine's SpriteRenderer; sprites are absent. Not the real engine.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
	}
}
