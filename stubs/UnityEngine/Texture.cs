// Stands in for the Unity engine's Texture; art is absent. Not the real engine.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
