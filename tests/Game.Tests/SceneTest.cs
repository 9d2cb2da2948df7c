using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh launch: an empty scene on the stand-in engine, the repo root as the
// current directory, the plug-in not started, and the game's lazy singletons and static events cleared.
public abstract class SceneTest
{
	static readonly Type[] statics = { typeof(Performance.DevicePerformance), typeof(HintsDataManager), typeof(FreeStarsManager),
		typeof(Settings.GameSettings), typeof(StoreManager), typeof(ApplicationInitialization), typeof(GameManager),
		typeof(UnitySceneManager), typeof(PluginManager), typeof(FlyScript) };

	static SceneTest()
	{
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Game.slnx")))
			dir = Path.GetDirectoryName(dir);
		Directory.SetCurrentDirectory(dir);
	}

	protected SceneTest()
	{
		EngineHost.Reset();
		foreach (Type type in statics)
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				if (field.Name == "instance" || field.Name.StartsWith("<") || typeof(Delegate).IsAssignableFrom(field.FieldType)
					|| field.FieldType == typeof(bool))
					field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
		PluginManager.RemoteParameters.Clear();
	}

	// A component added with its fields set before Awake, as a scene file would load it.
	protected static T Add<T>(string name, Action<T> setup = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		if (setup != null)
			setup(component);
		go.SetActive(true);
		return component;
	}
}
