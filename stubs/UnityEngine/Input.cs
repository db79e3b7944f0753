// Stand-in for the Unity engine, which is not rebuilt here: the player's input, set by the host as a
// device would.
namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonHeld;
		public static float mouseY;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetMouseButton(int button)
		{
			return mouseButtonHeld;
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse Y" ? mouseY : 0;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum TouchPhase
	{
		Moved
	}
}
