// Stand-in for the Unity engine: touch and axis input, fed by EngineHost.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static int touchCount { get { return EngineHost.touches.Length; } }
		public static Touch[] touches { get { return (Touch[])EngineHost.touches.Clone(); } }

		public static float GetAxis(string axisName)
		{
			float v;
			EngineHost.axes.TryGetValue(axisName, out v);
			return v;
		}
	}
}
