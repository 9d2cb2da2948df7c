// The start: plays the host's part (see README). It builds the menu scene and then the game scene the way
// their scene files would, runs frames and prints what the game's scripts show.
using System;
using BuildVersionInfo;
using Performance;
using UnityEngine;

/// <summary>
/// Lines from 9 on run a menu scene and then a game scene, printing what the scripts show.
/// </summary>
public static class Program
{
	public static void Main()
	{
		EngineHost.SetScreen(1024, 768);
		UnitySceneManager.LoadScene(UnitySceneManager.MenuSceneName);
		Console.WriteLine("== Scene: " + UnitySceneManager.CurrentSceneName);

		// This subscribes before ApplicationInitialization is added. Its Awake starts
		// PluginManager, which here raises the ready event at once, so InitializedEvent fires
		// during that Add.
		ApplicationInitialization.InitializedEvent += () => Console.WriteLine("InitializedEvent: performance class "
			+ DevicePerformance.Instance.PerformanceClass + ", dev tools " + (DevGUITools.Instance.enabled ? "armed" : "off"));
		Add<ApplicationInitialization>("ApplicationInitialization");
		// The Loading window also carries the hint font and the border that HintsBox is handed
		// further down.
		MenuWindow loading = Add<MenuWindow>("Loading");
		exSpriteFont hintFont = loading.gameObject.AddComponent<exSpriteFont>();
		exSpriteBorder border = loading.gameObject.AddComponent<exSpriteBorder>();
		MenuWindow shop = Add<MenuWindow>("Shop");
		// Before MenuManager in the scene, so it is unloaded first: its OnDestroy still reaches MenuManager.Instance.
		GameObject dimmManager = new GameObject("DimmManager");
		MenuManager menus = Add<MenuManager>("MenuManager", m => m.menus = new[] { loading, shop });
		Dimmer dimmer = Add<Dimmer>("Dimmer", d => {
			d.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			d.gameObject.AddComponent<Renderer>();
			d.animationTime = 0.5f;
			d.colorsDimm = new[] { new Color(0, 0, 0, 0.7f) };
			d.colorsTransparent = new[] { new Color(0, 0, 0, 0) };
		});
		AddTo<DimmManager>(dimmManager, m => {
			m.dimmMenus = new[] { new DimmManager.DimmedMenu { menuName = "Shop", dimmerLayer = DimmLayer.Menu } };
			m.dimmers = new[] { new DimmManager.DimmerSetup { dimmLayer = DimmLayer.Menu, dimmer = dimmer } };
		});
		AddTo<HintsBox>(loading.gameObject, h => { h.hintFont = hintFont; h.border = border; });
		Add<BuildVersionGUI>("BuildVersionGUI");
		Add<CloseMenuAtStart>("CloseMenuAtStart", c => c.menuName = "Shop");
		// These subscribe only now, so only menu changes made after this point are printed.
		menus.MenuOpened += m => Console.WriteLine("Menu opened: " + m.name);
		menus.MenuClose += m => Console.WriteLine("Menu closed: " + m.name);

		EngineHost.Frames(2);
		foreach (GuiDrawn d in EngineHost.Drawn)
			Console.WriteLine("GUI " + d.Kind + " at y " + d.Rect.y + ": " + d.Text);

		menus.OpenMenu("Loading");
		Console.WriteLine("Hint: " + hintFont.text + " (border " + border.width + " x " + border.height + ")");

		menus.OpenMenu("Shop");
		// The mesh is fetched once, and its colors are read again after each step below.
		Mesh mesh = dimmer.GetComponent<MeshFilter>().mesh;
		// Three 0.25 s steps span 0.75 s, which is longer than the 0.5 s animationTime given to
		// the dimmer.
		for (int i = 0; i < 3; i++)
		{
			EngineHost.RunFor(0.25f);
			Console.WriteLine("Dimmer: renderer " + (dimmer.renderer.enabled ? "on" : "off") + ", alpha " + mesh.colors[0].a.ToString("0.00"));
		}

		UnitySceneManager.LoadScene("Game");
		Console.WriteLine("== Scene: " + UnitySceneManager.CurrentSceneName);
		Add<GameManager>("GameManager");
		Car car = Add<Car>("Car");
		// Drivetrain is added after Car has awoken. Car looks it up through GetComponent on each
		// read, so it is still found.
		car.gameObject.AddComponent<Drivetrain>().gear = 1;
		exSpriteFont number = Add<exSpriteFont>("Number");
		GameObject[] red = Lights("Red"), green = Lights("Green"), frames = Lights("Frame");
		Add<DelayStart>("DelayStart", s => {
			s.number = number;
			s.RedLights = red;
			s.GreenLights = green;
			s.LightFrames = frames;
		});

		// Elapsed times printed below are measured from here.
		float start = Time.time;
		string shown = null;
		// The loop runs 360 frames in all; how much game time that is depends on EngineHost's
		// frame length.
		for (int i = 0; i < 6 * 60; i++)
		{
			EngineHost.Frame();
			// It prints only when the countdown text changes, so each value appears once, together
			// with the light counts and CanDrive at that frame.
			if (number.text != shown)
				Console.WriteLine((Time.time - start).ToString("0.00") + " s: \"" + (shown = number.text) + "\", lights red " + On(red) + " green " + On(green)
					+ " frames " + On(frames) + ", car can drive: " + car.CanDrive);
		}
	}

	/// <summary>
	/// Makes three GameObjects named, for example, "Red light 1" to "Red light 3".
	/// </summary>
	static GameObject[] Lights(string name)
	{
		GameObject[] lights = new GameObject[3];
		for (int i = 0; i < 3; i++)
			lights[i] = new GameObject(name + " light " + (i + 1));
		return lights;
	}

	/// <summary>
	/// Counts the lights whose own active flag is set, from 0 to 3. activeSelf ignores parent
	/// objects.
	/// </summary>
	static int On(GameObject[] lights)
	{
		return Array.FindAll(lights, l => l.activeSelf).Length;
	}

	static T Add<T>(string name, Action<T> setup = null) where T : Component
	{
		return AddTo(new GameObject(name), setup);
	}

	// Fields set before Awake, as a scene file loads them.
	static T AddTo<T>(GameObject go, Action<T> setup) where T : Component
	{
		// On an inactive GameObject, Awake and OnEnable of the added component wait until
		// SetActive(true), so setup runs before them.
		go.SetActive(false);
		T component = go.AddComponent<T>();
		if (setup != null)
			setup(component);
		go.SetActive(true);
		return component;
	}
}
