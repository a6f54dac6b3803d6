// Stand-in for Unity's engine: Input (mouse, touches, keys), set by the host or a test for the next frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	/// <summary>
	/// Carries only fingerId, position and phase; Unity's Touch also has delta position, tap count,
	/// pressure and more.
	/// </summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// Only six key codes are defined here, while Unity's KeyCode covers the whole keyboard, mouse
	/// and joystick buttons.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27, A = 97, D = 100, F = 102, L = 108, S = 115 }

	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3], pendingHeld = new bool[3];
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();
		static Touch[] touchesNow = new Touch[0], pendingTouches = new Touch[0];
		static Vector3 pendingMouse;

		internal static void Reset()
		{
			for (int i = 0; i < 3; i++) held[i] = down[i] = up[i] = pendingHeld[i] = false;
			keys.Clear(); keysDown.Clear(); keysUp.Clear(); pendingKeys.Clear();
			touchesNow = pendingTouches = new Touch[0];
			mousePosition = pendingMouse = Vector3.zero;
		}
		internal static void BeginFrame()
		{
			mousePosition = pendingMouse;
			for (int i = 0; i < 3; i++) { down[i] = pendingHeld[i] && !held[i]; up[i] = !pendingHeld[i] && held[i]; held[i] = pendingHeld[i]; }
			keysDown = new HashSet<KeyCode>(pendingKeys.Except(keys));
			keysUp = new HashSet<KeyCode>(keys.Except(pendingKeys));
			keys = new HashSet<KeyCode>(pendingKeys);
			touchesNow = pendingTouches;
		}

		// Host side: the state the next frame sees.
		public static void SetMouse(Vector3 position, bool buttonHeld, int button = 0) { pendingMouse = position; pendingHeld[button] = buttonHeld; }
		public static void SetKey(KeyCode key, bool isHeld) { if (isHeld) pendingKeys.Add(key); else pendingKeys.Remove(key); }
		public static void SetTouches(params Touch[] t) { pendingTouches = t; }

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int b) => held[b];
		public static bool GetMouseButtonDown(int b) => down[b];
		public static bool GetMouseButtonUp(int b) => up[b];
		public static bool GetKey(KeyCode k) => keys.Contains(k);
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
		public static bool GetKeyUp(KeyCode k) => keysUp.Contains(k);
		public static int touchCount => touchesNow.Length;
		public static Touch GetTouch(int i) => touchesNow[i];
	}
}
