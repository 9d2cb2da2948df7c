/*
 * Feeds remote settings to PluginManager through a temporary XML file, then checks how
 * DevicePerformance derives device type, performance class and quality level from model, memory
 * and that remote data. It also checks how components react at initialisation, on remote refresh
 * and on class changes: shader swaps, quality levels, animation removal, skybox clearing and
 * camera view distance. Remote must run before InitPerformance for the settings to count, which
 * Init ensures. Model fixes the device so the class comes from the model alone.
 */
using System;
using System.IO;
using Performance;
using UnityEngine;
using Xunit;

public class PerformanceTests : SceneTest
{
	// Loads remote settings (name, value pairs; a null value is left out) from a file in the plug-in stand-in's format.
	static void Remote(params string[] pairs)
	{
		string xml = "<settings>", path = Path.GetTempFileName();
		for (int i = 0; i < pairs.Length; i += 2)
			if (pairs[i + 1] != null)
				xml += "<param name=\"" + pairs[i] + "\" type=\"standard\"><![CDATA[" + pairs[i + 1] + "]]></param>";
		try
		{
			File.WriteAllText(path, xml + "</settings>");
			// The manager is started on every call before it refreshes, and the file is deleted
			// only after RefreshConfig has read it.
			PluginManager.StartPluginManager();
			PluginManager.RefreshConfig(path);
		}
		finally
		{
			File.Delete(path);
		}
	}

	static DevicePerformance Init(params string[] pairs)
	{
		Remote(pairs);
		DevicePerformance.Instance.InitPerformance();
		return DevicePerformance.Instance;
	}

	static string F(string inner)
	{
		// A null passes through, so Remote leaves that parameter out entirely.
		return inner == null ? null : "<functionality>" + inner + "</functionality>";
	}

	// A device known by its identifier alone: the player chose low quality, so memory is not asked.
	static void Model(string model)
	{
		PlayerPrefs.SetInt("Low_Quality_Selected", 1);
		EngineHost.SetDevice(model, 2048);
	}

	[Fact]
	public void InitPerformanceSetsTypeClassAndRemoteSettingsBeforeItsEvent()
	{
		EngineHost.SetDevice("KFTT", 2048);
		EngineHost.SetQualityNames("Fastest", "HalfRes");
		DevicePerformance p = DevicePerformance.Instance;
		string seen = null;
		// The handler reads the values at the moment the event is raised, which proves they are
		// set before it fires.
		p.PerformanceInitialized += () => seen = p.DeviceType + " " + p.PerformanceClass + " " + p.GetRemoteSettings(PerformanceFunctionality.MIRRORS).functionalityType;
		Init("PERFORMANCE_CLASS_REDEFINE", "<classes><class name=\"Medium\"><device>Android_Low</device></class></classes>",
			"MIRRORS", F("<class name=\"Slow\"/>"), "LIGHTMAPS", "junk");
		Assert.Equal("Android_Low Medium MIRRORS", seen);
		// Level 1 is the index of "HalfRes" in the quality names.
		Assert.Equal(1, EngineHost.QualityLevel);
		Assert.Null(p.GetRemoteSettings(PerformanceFunctionality.LIGHTMAPS));
	}

	[Theory]
	[InlineData("Phone", 860, false, "Android_Low Fast", 0)]
	[InlineData("Phone", 861, false, "Android_Medium Fast", 0)]
	[InlineData("Phone", 1500, false, "Android_Hi Fast", 0)]
	[InlineData("KFSOWI", 2048, false, "Android_Low Fast", 2)]
	[InlineData("KFSOWI7", 2048, false, "Android_Low Fast", 0)]
	[InlineData("iPhone3,1", 2048, false, "Android_Hi Fast", 0)]
	[InlineData("iPhone3,1", 512, true, "iPhone4 Slow", 0)]
	[InlineData("Phone", 512, true, "Undefined Fast", 0)]
	public void DeviceTypeComesFromMemoryAndModelUnlessLowQualityWasChosen(string model, int mb, bool low, string type, int level)
	{
		EngineHost.SetDevice(model, mb);
		EngineHost.SetQualityNames("Fastest", "Fast", "HalfRes");
		if (low)
			PlayerPrefs.SetInt("Low_Quality_Selected", 1);
		DevicePerformance p = Init();
		Assert.Equal(type, p.DeviceType + " " + p.PerformanceClass);
		Assert.Equal(level, EngineHost.QualityLevel);
	}

	[Theory]
	[InlineData(null, DevicePerformanceClass.Medium_Fast)]
	[InlineData("<classes/>", DevicePerformanceClass.Medium_Fast)]
	[InlineData("<classes><class name=\"Slow\"><device>iPod5</device></class></classes>", DevicePerformanceClass.Fast)]
	[InlineData("<classes><class name=\"Medium\"><device>iPhone4S</device></class></classes>", DevicePerformanceClass.Medium)]
	[InlineData("<classes><class name=\"Slow\"><device>iPhone4,1</device></class></classes>", DevicePerformanceClass.Slow)]
	public void RemoteRedefinitionReplacesTheWholeClassMap(string redefine, DevicePerformanceClass expected)
	{
		Model("iPhone4,1");
		Assert.Equal(expected, Init("PERFORMANCE_CLASS_REDEFINE", redefine).PerformanceClass);
	}

	[Theory]
	[InlineData(null, DevicePerformanceClass.Medium, DevicePerformanceClass.Medium, true)]
	[InlineData(null, DevicePerformanceClass.Medium_Fast, DevicePerformanceClass.Medium, false)]
	[InlineData("Medium_Slow", DevicePerformanceClass.Medium, DevicePerformanceClass.Fast, false)]
	[InlineData("None", DevicePerformanceClass.Slow, DevicePerformanceClass.Fast, false)]
	public void ClassSlowerEqualTakesTheFirstRemoteClassAsThreshold(string first, DevicePerformanceClass current, DevicePerformanceClass threshold, bool expected)
	{
		DevicePerformance p = Init("SKYBOX", first == null ? null : F("<class name=\"" + first + "\"/><class name=\"Fast\"/>"));
		p.SetPerformanceClass(current);
		Assert.Equal(expected, p.ClassSlowerEqual(PerformanceFunctionality.SKYBOX, threshold));
	}

	[Theory]
	[InlineData("iPhone4,1", "<device name=\"iPhone4S\"/>", true)]
	[InlineData("iPhone4,1", "<device name=\"iPhone4,1\"/>", false)]
	[InlineData("Tab9", "<device name=\"Tab9\"/>", true)]
	[InlineData("Tab9", "<class name=\"Slow\"/>", false)]
	public void ContainsCurrentDeviceMatchesTheTypeNameOrAnUnknownIdentifier(string model, string listed, bool expected)
	{
		Model(model);
		Assert.Equal(expected, Init().ContainsCurrentDevice(DisabledFunctionalityParams.ParseFromString(F(listed))));
	}

	[Theory]
	[InlineData(DevicePerformanceClass.Slow, "Slow")]
	[InlineData(DevicePerformanceClass.Medium_Slow, "Medium")]
	[InlineData(DevicePerformanceClass.Fast, null)]
	public void GetValueForCurrentClassTakesTheSlowestEntryAtOrAboveTheClass(DevicePerformanceClass current, string expected)
	{
		DevicePerformance.Instance.SetPerformanceClass(current);
		DisabledClassParam c = DevicePerformance.Instance.GetValueForCurrentClass(DisabledFunctionalityParams.ParseFromString(
			F("<class name=\"Medium_Fast\"/><class name=\"Slow\"/><class name=\"Medium\"/>")));
		Assert.Equal(expected, c == null ? null : c.performanceClass.ToString());
	}

	[Fact]
	public void SetPerformanceClassSwapsEachShaderForItsPairOnceAndTellsOnlyOnChange()
	{
		string[] from = { "Mobile/Diffuse", "Transparent/Cutout/Diffuse", "Transparent/Diffuse", "Bumped Diffuse", "Mobile/Bumped Diffuse", "RedDotGames/Mobile/Car Glass Advanced", "Reflective/VertexLit", "Other" };
		string[] to = { "Unlit/Texture", "Unlit/Transparent Cutout", "Unlit/Transparent", "Mobile/Diffuse", "Mobile/Diffuse", "Mobile/Diffuse", "Specular", "Other" };
		Material[] materials = Array.ConvertAll(from, s => new Material(Shader.Find(s)));
		foreach (Material m in materials)
			Add<Renderer>("Renderer").sharedMaterial = m;
		// Two renderers share this material, so a swap done per renderer would hit it twice.
		Add<Renderer>("Shared").sharedMaterial = materials[3];
		Model("iPad4,1");
		DevicePerformance p = Init();
		int changes = 0;
		p.PerformanceClassChanged += () => changes++;
		// Moving to Medium leaves every shader in place.
		p.SetPerformanceClass(DevicePerformanceClass.Medium);
		Assert.Equal(from, Array.ConvertAll(materials, m => m.shader.name));
		p.SetPerformanceClass(DevicePerformanceClass.Medium_Slow);
		p.SetPerformanceClass(DevicePerformanceClass.Medium_Slow);
		// Bumped Diffuse ends at Mobile/Diffuse and not at Unlit/Texture, so each material is
		// swapped once even though its new shader has a pair of its own. "Other" has no pair and
		// is unchanged.
		Assert.Equal(to, Array.ConvertAll(materials, m => m.shader.name));
		// The Medium call and the first Medium_Slow call each raise the event; repeating the same
		// class raises nothing.
		Assert.Equal(2, changes);
	}

	// Names: Fastest 0, Fast 1, Simple 2, Good 3, Beautiful 4.
	static void AddQuality()
	{
		Add<ChangeQualitySettings>("Quality", q => {
			q.qualityClass = new[] {
				new ChangeQualitySettings.QualityClassChange { devicePerformance = DevicePerformanceClass.Slow, qualitySettingName = "Fast" },
				new ChangeQualitySettings.QualityClassChange { devicePerformance = DevicePerformanceClass.Fast, qualitySettingName = "Good" } };
			q.qualityDevices = new[] { new ChangeQualitySettings.QualityDeviceChange { deviceType = iOSDeviceType.iPhone4, qualitySettingName = "Simple" } };
		});
	}

	[Fact]
	public void ChangeQualitySettingsSetsTheLevelNamedForThisDevice()
	{
		Model("iPhone3,1");
		AddQuality();
		Init();
		// iPhone3,1 is an iPhone4, so its device entry "Simple" at level 2 applies.
		Assert.Equal(2, EngineHost.QualityLevel);
	}

	[Theory]
	[InlineData("iPhone1,1", null, 1)]
	[InlineData("iPhone3,1", "<class name=\"Slow\"><param name=\"quality\" value=\"Beautiful\"/></class>", 4)]
	public void QualityFallsBackToTheClassAndRemoteSettingsWin(string model, string remote, int level)
	{
		Model(model);
		Init("QUALITY_SETTINGS", F(remote));
		AddQuality();
		Assert.Equal(level, EngineHost.QualityLevel);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void QualityFollowsAClassChange()
	{
		Model("iPhone1,1");
		Init();
		AddQuality();
		// A class change after the component has started applies Fast's "Good", which is level 3.
		DevicePerformance.Instance.SetPerformanceClass(DevicePerformanceClass.Fast);
		Assert.Equal(3, EngineHost.QualityLevel);
	}

	// Listed device: iPhone4; the remote settings of MIRRORS apply.
	static GameObject Anim(DevicePerformanceClass threshold)
	{
		return Add<DestroyAnimOnSpecifiedDevices>("Anim", d => {
			d.gameObject.AddComponent<Animation>();
			d.functionalityType = PerformanceFunctionality.MIRRORS;
			d.performanceClass = threshold;
			d.devices = new[] { iOSDeviceType.iPhone4 };
		}).gameObject;
	}

	[Fact]
	public void DestroyAnimRemovesTheAnimationOnAListedDeviceInitializedAfterStart()
	{
		Model("iPhone3,1");
		// A None threshold leaves only the device list to decide.
		GameObject go = Anim(DevicePerformanceClass.None);
		EngineHost.Frame();
		// InitPerformance runs after the component's start, and the following frame still removes
		// the animation.
		Init();
		EngineHost.Frame();
		Assert.True(go.animation == null);
	}

	[Theory]
	[InlineData("iPhone4,1", DevicePerformanceClass.Medium_Fast, null, true)]
	[InlineData("iPhone4,1", DevicePerformanceClass.Medium, null, false)]
	[InlineData("iPhone4,1", DevicePerformanceClass.Medium, "<device name=\"iPhone4S\"/>", true)]
	[InlineData("iPhone4,1", DevicePerformanceClass.Medium, "<class name=\"Fast\"/>", true)]
	[InlineData("iPhone3,1", DevicePerformanceClass.Slow, "<device name=\"iPad2\"/><class name=\"None\"/>", false)]
	public void DestroyAnimTakesTheClassThresholdAndTheRemoteLists(string model, DevicePerformanceClass threshold, string remote, bool destroyed)
	{
		Model(model);
		Init("MIRRORS", F(remote));
		GameObject go = Anim(threshold);
		EngineHost.Frame();
		Assert.Equal(destroyed, go.animation == null);
	}

	static Camera Sky()
	{
		return Add<DisableSkyboxOnDevices>("Camera", s => {
			s.gameObject.AddComponent<Camera>();
			s.disabledPerformanceClass = DevicePerformanceClass.Medium_Slow;
			s.disabledDevices = new[] { iOSDeviceType.iPad2 };
		}).camera;
	}

	[Fact]
	public void SkyboxIsClearedToColourOnASlowDeviceAtInitialization()
	{
		Model("iPhone3,1");
		Camera camera = Sky();
		// iPhone3,1 is not an iPad2, so its Slow class, within Medium_Slow, is what clears the
		// camera to colour.
		Add<ApplicationInitialization>("Init");
		Assert.Equal(CameraClearFlags.Color, camera.clearFlags);
	}

	[Fact]
	public void SkyboxFollowsTheListedDeviceRefreshAndClassChanges()
	{
		Model("iPad2,1");
		Add<ApplicationInitialization>("Init");
		Camera camera = Sky();
		Assert.Equal(CameraClearFlags.Color, camera.clearFlags);
		// A remote list naming only iPod5 takes the place of iPad2, and the skybox returns.
		Remote("SKYBOX", F("<device name=\"iPod5\"/>"));
		Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
		DevicePerformance.Instance.SetPerformanceClass(DevicePerformanceClass.Slow);
		Assert.Equal(CameraClearFlags.Color, camera.clearFlags);
		// Refreshing the same remote list brings the skybox back even though the class is now
		// Slow.
		Remote("SKYBOX", F("<device name=\"iPod5\"/>"));
		Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
		// A remote class Fast covers the Slow class, so the camera clears to colour again.
		Remote("SKYBOX", F("<class name=\"Fast\"/>"));
		Assert.Equal(CameraClearFlags.Color, camera.clearFlags);
	}

	[Theory]
	[InlineData(512, false, 1200)]
	[InlineData(2048, true, 1200)]
	[InlineData(2048, false, 1000)]
	public void CameraQualitySettingsShortensTheViewOnLowDevices(int mb, bool testSlow, float far)
	{
		EngineHost.SetDevice("Phone", mb);
		Init();
		Camera camera = Add<CameraQualitySettings>("Camera", c => {
			c.gameObject.AddComponent<Camera>();
			c.checkForTestSlowDevice = testSlow;
		}).camera;
		// 512 MB, or 2048 MB with the slow-test flag, gives 1200. Only 2048 MB without the flag
		// gives 1000.
		Assert.Equal(far, camera.farClipPlane);
		Assert.Equal(30, Application.targetFrameRate);
	}

	[Fact]
	public void ParsersReadTheRemoteFormats()
	{
		Remote("MIRRORS", F("<class name=\"Slow\"><param name=\"q\" value=\"Fast\"/></class><device name=\"iPad2\"><param name=\"a\" value=\"1\"/><param name=\"b\" value=\"2\"/></device>"),
			"PERFORMANCE_CLASS_REDEFINE", "<classes><class name=\"Slow\"><device>iPod4</device><device>iPhone3,1</device></class><class name=\"Fast\"/></classes>");
		// Both parsers keep the nested param name and value pairs, in order, for class and device
		// entries.
		DisabledFunctionalityParams f = DisabledFunctionalityParams.ParseFromString(PluginManagerUtil.GetRemoteParameter("MIRRORS"));
		Assert.Equal(DevicePerformanceClass.Slow, f.classParams[0].performanceClass);
		Assert.Equal("Fast", f.classParams[0].parameters["q"]);
		Assert.Equal("iPad2", f.deviceParams[0].deviceIdentifier);
		Assert.Equal("2", f.deviceParams[0].parameters["b"]);
		PerformanceClassConfig c = PerformanceClassConfig.ParseFromString(PluginManagerUtil.GetRemoteParameter(RemoteParamName.PERFORMANCE_CLASS_REDEFINE));
		Assert.Equal(new[] { "iPod4", "iPhone3,1" }, c.performanceClassDefinition[0].deviceTypes);
		Assert.Equal(DevicePerformanceClass.Fast, c.performanceClassDefinition[1].performanceClass);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("")]
	[InlineData("not xml")]
	[InlineData("<other/>")]
	[InlineData("<functionality><class name=\"Snail\"/></functionality>")]
	[InlineData("<classes><class name=\"Snail\"/></classes>")]
	public void ParsersGiveNullForEmptyOrUnreadableText(string text)
	{
		// Null, empty, non-XML, wrong-root and unknown-class text all yield null from both
		// parsers.
		Assert.Null(DisabledFunctionalityParams.ParseFromString(text));
		Assert.Null(PerformanceClassConfig.ParseFromString(text));
	}
}
