// Stand-in for Unity's Input: keys and touches as the host set them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Vector2 touchPosition;

		public static int touchCount { get; internal set; }

		// True during the frame after Host.PressKey.
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static Touch GetTouch(int index) => new Touch { position = touchPosition };

		internal static void NextFrame()
		{
			down = pending;
			pending = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			pending.Clear();
			down.Clear();
			touchCount = 0;
			touchPosition = default;
		}
	}
}
