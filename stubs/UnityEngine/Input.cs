// Stands in for the Unity engine's Input: keys the host presses count as pressed during the next
// frame; a touch (the mouse's left button) the host presses is down during the next frame and held
// until the host releases it, which counts as up during the next frame. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
		internal static bool _touchDown;
		internal static bool _touchHeld;
		internal static bool _touchUp;

		/// <summary>
		/// The touch's place on the screen, in pixels.
		/// </summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return _pressed.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && _touchDown;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && _touchHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && _touchUp;
		}
	}
}
