// Stand-in for the Unity engine's Input, KeyCode and Touch (engine not available here; the host sets what is held).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }

		// Called at the start of each frame: what the host holds becomes this frame's state.
		internal static void NextFrame()
		{
			before = now;
			now = new HashSet<KeyCode>(held);
		}

		public static bool GetKey(KeyCode key) => now.Contains(key);
		public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);
		// "Fire1" is the left mouse button.
		public static bool GetButton(string name) => name == "Fire1" && GetKey(KeyCode.Mouse0);
		public static Touch[] touches => touchList.ToArray();
		public static int touchCount => touchList.Length;
		public static Touch GetTouch(int index) => touchList[index];
	}
}
