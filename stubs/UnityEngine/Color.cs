// Stands in for the Unity engine's Color. Not the real engine.
namespace UnityEngine
{
	public struct Color
	{
	}
}
