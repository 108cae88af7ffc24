// Stands in for the Unity engine's Input: keys the host presses count as pressed during the next
// frame. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return _pressed.Contains(key);
		}
	}
}
