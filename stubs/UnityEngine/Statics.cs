// Stand-in for the Unity engine: Time, Screen, Application, settings, PlayerPrefs, Debug and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Both clocks advance by EngineHost.FrameLength per frame, so runs repeat exactly.
	public static class Time
	{
		public static float deltaTime { get { return EngineHost.FrameLength; } }
		public static float time { get { return (float)EngineHost.t; } }
		public static float realtimeSinceStartup { get { return (float)EngineHost.t; } }
	}

	public static class Screen
	{
		public static int width { get { return EngineHost.width; } }
		public static int height { get { return EngineHost.height; } }
	}

	public static class Application
	{
		public static int targetFrameRate { get { return EngineHost.fps; } set { EngineHost.fps = value; } }
		public static string loadedLevelName { get { return EngineHost.level; } }

		public static string persistentDataPath
		{
			get
			{
				// This is one shared folder under the system temp directory, created on each read;
				// Unity's path is set apart per company and product.
				string p = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		// Destroys at once every object not kept by DontDestroyOnLoad.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in EngineHost.objects.ToArray())
				if (!go.keep) Object.Kill(go);
			EngineHost.level = name;
		}
	}

	public static class QualitySettings
	{
		public static string[] names { get { return EngineHost.qualityNames; } }
		public static void SetQualityLevel(int index) { EngineHost.QualityLevel = index; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return EngineHost.model; } }
		public static int systemMemorySize { get { return EngineHost.memory; } }
	}

	// Kept in memory only.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> Prefs { get { return EngineHost.prefs; } }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		static void Write(string kind, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.WriteLine(kind + s);
			EngineHost.Logs.Add(s);
		}
	}

	// Loads Assets/Resources/<path>.<ext> from the current directory.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine("Assets", "Resources", Path.GetDirectoryName(path)), n = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, n + ".*"))
			{
				Object o = null;
				switch (Path.GetExtension(f).ToLowerInvariant())
				{
					case ".txt": case ".xml": case ".bytes":
						o = new TextAsset { text = File.ReadAllText(f) };
						break;
					case ".png": case ".jpg":
						Texture2D t = new Texture2D(2, 2);
						t.LoadImage(File.ReadAllBytes(f));
						o = t;
						break;
					case ".guiskin":
						o = new GUISkin();
						break;
				}
				if (o != null) { o.name = n; return o; }
			}
			return null;
		}
	}
}
