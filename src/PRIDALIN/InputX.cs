using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Game input wrapper. While enabled is false (a promotion alert has the taps) it reports no
	/// key, no button and no touch.
	/// </summary>
	public static class InputX
	{
		public static bool enabled = true;

		public static Vector3 mousePosition { get { return Input.mousePosition; } }
		public static int touchCount { get { return enabled ? Input.touchCount : 0; } }
		public static Touch[] touches { get { return enabled ? Input.touches : new Touch[0]; } }

		public static bool GetKeyDown(KeyCode key) { return enabled && Input.GetKeyDown(key); }
		public static bool GetKey(KeyCode key) { return enabled && Input.GetKey(key); }
		public static bool GetKeyUp(KeyCode key) { return enabled && Input.GetKeyUp(key); }
		public static bool GetMouseButtonDown(int button) { return enabled && Input.GetMouseButtonDown(button); }
		public static bool GetMouseButtonUp(int button) { return enabled && Input.GetMouseButtonUp(button); }
	}
}
