// Stand-in for the Unity engine (not Unity's code): input, set by the host each frame, as the
// game's scripts read it (mouse and touch positions with the origin at the bottom left).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { T, Y }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		// set by the host each frame
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static float scrollWheel;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		private static bool wasHeld;
		private static bool pressed;
		private static bool released;

		internal static void NextFrame()
		{
			pressed = mouseHeld && !wasHeld;
			released = wasHeld && !mouseHeld;
			wasHeld = mouseHeld;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
		}

		public static bool GetKey(KeyCode key)
		{
			return heldKeys.Contains(key);
		}
	}
}
