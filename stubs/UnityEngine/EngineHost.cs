// Stand-in for the Unity engine: EngineHost is not engine API but the host's side (what the Unity player does around the scripts).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touches;
		internal static List<Touch> nextTouches = new List<Touch>();
		internal static Vector2? click, nextClick;
		internal static float layoutY;
		internal static double t;
		internal static int frame, width, height, memory, fps;
		internal static string model, level;
		internal static string[] qualityNames;
		internal static System.Random rng;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static EngineHost() { Reset(); }

		public static float FrameLength { get; set; }
		public static int QualityLevel { get; internal set; }
		public static List<GuiDrawn> Drawn { get; } = new List<GuiDrawn>();
		public static List<string> Logs { get; } = new List<string>();

		public static void SetScreen(int width, int height) { EngineHost.width = width; EngineHost.height = height; }
		public static void SetDevice(string model, int memoryMB) { EngineHost.model = model; memory = memoryMB; }
		public static void SetQualityNames(params string[] names) { qualityNames = names; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void Touch(float x, float y, TouchPhase phase) { nextTouches.Add(new Touch { position = new Vector2(x, y), phase = phase }); }
		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void RunFor(float seconds)
		{
			double end = t + seconds;
			while (t + 1e-5 < end) Frame();
		}

		// One frame, in Unity's order; scripts added during the frame join in the next one.
		public static void Frame()
		{
			t += FrameLength;
			frame++;
			touches = nextTouches.ToArray();
			nextTouches.Clear();
			click = nextClick;
			nextClick = null;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.comps)
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in all)
				if (b.Live && !b.started) { b.started = true; Call(b, "Start"); }
			// No FixedUpdate pass runs in this frame loop, though Unity calls FixedUpdate on its
			// physics steps.
			Pass(all, "Update");
			Step(false);
			Pass(all, "LateUpdate");
			Drawn.Clear();
			// OnGUI runs once per frame here; Unity may call it several times a frame, once for
			// each GUI event such as layout, repaint and input.
			Pass(all, "OnGUI");
			click = null;
			Step(true);
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				Object.Kill(o);
			}
		}

		static void Pass(List<MonoBehaviour> all, string method)
		{
			foreach (MonoBehaviour b in all)
				if (b.Live && b.started) { layoutY = 0; Call(b, method); }
		}

		// Resumes the coroutines due now: after Update, or at the end of the frame.
		static void Step(bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && (endOfFrame ? c.eof : !c.eof && frame > c.frame && t + 1e-5 >= c.until && (c.wait == null || c.wait.done)))
					c.Step();
			routines.RemoveAll(c => c.done);
		}

		// Most derived declaration first, private or public.
		internal static MethodInfo Find(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type k = type; m == null && k != typeof(MonoBehaviour); k = k.BaseType)
				m = k.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return methods[(type, name)] = m;
		}

		// Calls a script message; like Unity, an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		// Destroys every object (kept ones too) and restores every engine default.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Kill(go);
			doomed.Clear();
			routines.Clear();
			prefs.Clear();
			axes.Clear();
			nextTouches.Clear();
			touches = new Touch[0];
			click = nextClick = null;
			GUI.skin = null;
			Drawn.Clear();
			Logs.Clear();
			FrameLength = 1 / 60f;
			t = 0;
			frame = 0;
			SetScreen(1024, 768);
			SetDevice("StandIn", 2048);
			SetQualityNames("Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic");
			QualityLevel = 0;
			level = "";
			fps = -1;
			rng = new System.Random(0);
		}
	}

	public class GuiDrawn
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public Texture Image;
	}
}
