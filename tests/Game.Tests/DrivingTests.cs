/*
 * Drives game components through EngineHost frames and timed runs, then checks what they show or
 * set. It covers the start countdown and its lights, boat steering forwarding, the helicopter
 * touch dpads, aircraft control surfaces, landing gear clips, a speed readout, a target arrow, a
 * spinner, sounds, survival across scene loads and XML helpers. Each test builds its objects with
 * Add and usually lets one frame pass so their start code runs before anything is asserted.
 * Countdown fills the font, lights and car fields that Shown reads, so Countdown must run before
 * Shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using BuildVersionInfo;
using MelveTia;
using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
	/// <summary>
	/// Set by Countdown and read by Shown; no other test touches them.
	/// </summary>
	exSpriteFont font;
	GameObject[] lights;
	Car car;

	GameManager Countdown()
	{
		GameManager gm = Add<GameManager>("GameManager");
		car = Add<Car>("Car", c => c.gameObject.AddComponent<Drivetrain>());
		font = Add<exSpriteFont>("Font");
		// The nine lights are split in order: 0-2 red, 3-5 green, 6-8 frame lights, which is the
		// same order as the digits Shown prints.
		lights = Enumerable.Range(0, 9).Select(i => new GameObject("Light" + i)).ToArray();
		Add<DelayStart>("DelayStart", d => {
			d.number = font;
			d.RedLights = lights.Take(3).ToArray();
			d.GreenLights = lights.Skip(3).Take(3).ToArray();
			d.LightFrames = lights.Skip(6).ToArray();
		});
		// One frame lets the new components start before any time is counted.
		EngineHost.Frame();
		return gm;
	}

	// Text, then red, green and frame lights as 1/0, then D when the car may drive.
	string Shown(float seconds)
	{
		// Time is advanced before the snapshot, so Shown(0) reads the present state without moving
		// the clock.
		EngineHost.RunFor(seconds);
		return font.text + ":" + string.Concat(lights.Select(l => l.activeSelf ? 1 : 0)) + (car.CanDrive ? "D" : "");
	}

	[Fact]
	public void DelayStartCountsDownThenFreesTheCar()
	{
		Countdown();
		// At zero seconds there is no text, all three reds and the frames are on. Each second one
		// red goes out as 3, 2, 1 appear. At GO! the greens light and the car may drive, and one
		// second later the frames go off and the text clears.
		Assert.Equal(":111000111", Shown(0));
		Assert.Equal("3:110000111", Shown(1));
		Assert.Equal(1f, font.topColor.r);
		Assert.Equal("2:100000111", Shown(1));
		Assert.Equal("1:000000111", Shown(1));
		Assert.Equal("GO!:000111111D", Shown(1));
		Assert.Equal(1f, font.botColor.g);
		Assert.Equal(":000111000D", Shown(1));
	}

	[Fact]
	public void ARestartedLevelRunsOneCountdownAgain()
	{
		GameManager gm = Countdown();
		// 4.5 seconds is past GO!, so the restart comes while the finished countdown is still on
		// screen.
		EngineHost.RunFor(4.5f);
		gm.RestartGame();
		// The first snapshot still reads GO! but the lights are already back to red, so the
		// restart resets the lights before the text.
		string seen = Shown(0) + ",";
		// Only text changes are recorded. A second countdown running at the same time would show
		// up as repeated or interleaved steps in the expected string.
		for (int i = 0; i < 330; i++)
		{
			string text = font.text;
			EngineHost.Frame();
			if (font.text != text)
				seen += Shown(0) + ",";
		}
		Assert.Equal("GO!:111000111,3:110000111,2:100000111,1:000000111,GO!:000111111D,:000111000D,", seen);
	}

	[Fact]
	public void BoatSteeringAndReverseGoToItsController()
	{
		Boat boat = Add<Boat>("Boat", b => b.gameObject.AddComponent<BoatController>());
		BoatController c = boat.BoatController;
		c.steerSensivity = 0.2f;
		c.autoReverse = true;
		// Reads come from the controller, and ManualReverse is the opposite of autoReverse in both
		// directions.
		Assert.Equal(0.2f, boat.SteeringSensitivity);
		Assert.False(boat.ManualReverse);
		boat.SteeringSensitivity = 0.7f;
		boat.ManualReverse = true;
		Assert.Equal(0.7f, c.steerSensivity);
		Assert.False(c.autoReverse);
	}

	[Fact]
	public void BoatWithoutControllerSteersByTheVehicleValue()
	{
		Boat boat = Add<Boat>("Boat", b => b.gameObject.AddComponent<BoatController>());
		boat.SteeringSensitivity = 0.7f;
		// Once the controller is gone, the boat keeps answering with the last value it set and
		// stores new values itself.
		UnityEngine.Object.Destroy(boat.BoatController);
		EngineHost.Frame();
		Assert.Equal(0.7f, boat.SteeringSensitivity);
		boat.SteeringSensitivity = 0.3f;
		Assert.Equal(0.3f, boat.SteeringSensitivity);
	}

	[Fact]
	public void AnalogInputHelperFeedsItsControl()
	{
		AnalogInputHelper helper = Add<AnalogInputHelper>("Analog");
		helper.SetValue(-0.4f);
		Assert.Equal(-0.4f, helper.Value);
	}

	// Holds the dpad (200 px square at the origin) at x, y and the rotation dpad (next to it) left
	// for a second; returns the Throttle and TailRotor values and where the object faces.
	static string Steer(bool heli, bool rotation, float x, float y)
	{
		if (heli)
			Add<HeliController>("Heli");
		GameObject go = new GameObject("Pad");
		go.AddComponent<DynamicDpad>().screenArea = new Rect(0, 0, 200, 200);
		ThrottleTailController tt = go.AddComponent<ThrottleTailController>();
		if (rotation)
			tt.rotationDpad = Add<DynamicDpad>("Turn", d => d.screenArea = new Rect(300, 0, 200, 200));
		EngineHost.Frame();
		for (int i = 0; i < 60; i++)
		{
			// The dpad centre is (100, 100), so x and y in -1..1 map to 0..200 px. The second
			// touch at x 320 lies left of the rotation dpad's centre at 400.
			EngineHost.Touch(100 + x * 100, 100 + y * 100, TouchPhase.Moved);
			EngineHost.Touch(320, 100, TouchPhase.Moved);
			EngineHost.Frame();
		}
		InputControll[] c = (InputControll[])UnityEngine.Object.FindObjectsOfType(typeof(InputControll));
		// Which control is c[0] depends on FindObjectsOfType order. In the cases below, the first
		// value follows y and the second follows x.
		return c[0].Value + " " + c[1].Value + " " + (tt.transform.rotation * Vector3.forward).ToString("F2");
	}

	[Fact]
	public void ThrottleTailDpadDrivesTheHeliControls()
	{
		// 0.8 on both axes snaps both values to 1, and the facing is (1, 0, 1) normalised, which
		// is (0.71, 0, 0.71).
		Assert.Equal("1 1 (0.71, 0.00, 0.71)", Steer(true, false, 0.8f, 0.8f));
	}

	[Theory]
	[InlineData(-0.8f, 0.4f, "0 -1 (-0.89, 0.00, 0.45)")]
	[InlineData(0.5f, -0.6f, "-1 0 (0.64, 0.00, -0.77)")]
	public void ThrottleTailSnapsAxesBeyondAHalf(float x, float y, string expected)
	{
		Assert.Equal(expected, Steer(true, false, x, y));
	}

	[Theory]
	[InlineData(true, "1 0 (-1.00, 0.00, 0.00)")]
	[InlineData(false, "0 0 (0.00, 0.00, 1.00)")]
	public void ThrottleTailTurnsByTheRotationDpadOnlyWithAHeli(bool heli, string expected)
	{
		Assert.Equal(expected, Steer(heli, true, 0, 0.8f));
	}

	// Degrees turned about Vector3.left, the default axis.
	static float Deflection(ControlSurface surface)
	{
		Quaternion q = surface.transform.localRotation;
		// For a turn θ about axis a, q = (sin(θ/2)·a, cos(θ/2)). With a = (-1, 0, 0), q.x =
		// -sin(θ/2), which gives θ = 2·atan2(-q.x, q.w).
		return 2 * Mathf.Atan2(-q.x, q.w) * Mathf.Rad2Deg;
	}

	// Half deflection at full input, so the curve is seen to count.
	static ControlSurface Surface(ModelPivotType pivot, float h, float v, bool fly = true)
	{
		if (fly)
			Add<FlyScript>("Plane");
		// useJoy is static, so each call sets it again; ControlSurfaceEasesBackWithoutTheJoystick
		// later turns it off.
		FlyScript.useJoy = true;
		EngineHost.SetAxis("Horizontal", h);
		EngineHost.SetAxis("Vertical", v);
		ControlSurface surface = Add<ControlSurface>("Surface", s => {
			s.modelPivot = pivot;
			// Full input 1 maps to 0.5 on this curve, and the settled angles asserted below rest
			// on that halving.
			s.InputCurve = AnimationCurve.Linear(0, 0, 1, 0.5f);
		});
		EngineHost.Frame();
		return surface;
	}

	[Fact]
	public void ControlSurfaceEasesToTheStick()
	{
		ControlSurface surface = Surface(ModelPivotType.PivotLAileron, 1, 0);
		// The first frame moves only 0.5 degree, and after five seconds the surface has settled at
		// -15.
		Assert.Equal(-0.5f, Deflection(surface), 3);
		EngineHost.RunFor(5);
		Assert.Equal(-15, Deflection(surface), 2);
	}

	[Theory]
	[InlineData(ModelPivotType.PivotRAileron, 1, -1, 15)]
	[InlineData(ModelPivotType.PivotRudder, -1, 1, -15)]
	[InlineData(ModelPivotType.PivotStabilator, 1, -1, -15)]
	public void ControlSurfaceReadsTheStickAxisOfItsPivot(ModelPivotType pivot, float h, float v, float degrees)
	{
		ControlSurface surface = Surface(pivot, h, v);
		EngineHost.RunFor(5);
		Assert.Equal(degrees, Deflection(surface), 2);
	}

	[Fact]
	public void ControlSurfaceEasesBackWithoutTheJoystick()
	{
		ControlSurface surface = Surface(ModelPivotType.PivotRAileron, 1, 0);
		EngineHost.RunFor(5);
		FlyScript.useJoy = false;
		EngineHost.Frame();
		// One frame after the joystick is turned off, the surface moves back 0.5 degree, the same
		// step it took when easing in.
		Assert.Equal(14.5f, Deflection(surface), 2);
		EngineHost.RunFor(5);
		Assert.Equal(0, Deflection(surface), 2);
	}

	[Fact]
	public void ControlSurfaceStaysPutWithoutAFlyScript()
	{
		ControlSurface surface = Surface(ModelPivotType.PivotRAileron, 1, 0, false);
		EngineHost.RunFor(1);
		// Without a FlyScript the surface does not move at all, even though the axes are set.
		Assert.Equal(0, Deflection(surface));
	}

	// Hide, hide again, show, show again.
	[Theory]
	[InlineData("Gear", true, "HideGear,ShowGear")]
	[InlineData("ConcordAnims", true, "GearHide,HideGear,GearShow,ShowGear")]
	[InlineData("Gear", false, "HideGear")]
	public void LandingGearPlaysEachChangeOnce(string name, bool game, string clips)
	{
		if (game)
			Add<GameManager>("GameManager");
		Animation anim = Add<LandingGearAnimation>(name, g => g.LandingGearAnim = g.gameObject.AddComponent<Animation>()).LandingGearAnim;
		// The gear state is static and shared by every LandingGearAnimation, so it is set before
		// the first frame.
		LandingGearAnimation.landingGearState = LandingGearState.isHide;
		EngineHost.Frame();
		// Each state is requested twice, and the expected clip lists hold each change only once.
		foreach (LandingGearState state in new[] { LandingGearState.isHide, LandingGearState.isHide, LandingGearState.isShow, LandingGearState.isShow })
			LandingGearAnimation.ShowHideLandingGear(state);
		Assert.Equal(clips, string.Join(",", anim.played));
	}

	[Fact]
	public void ShowVelocityPrintsSpeedInKmh()
	{
		ShowVelocity show = Add<ShowVelocity>("Car", s => {
			s.font = s.gameObject.AddComponent<exSpriteFont>();
			s.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
		});
		show.rigidbody.angularVelocity = new Vector3(0, 1.5f, 0);
		EngineHost.Frame();
		// 10 m/s × 3.6 = 36.00 km/h; the angular velocity is printed unchanged.
		Assert.Equal("V = (10.0, 0.0, 0.0)\n VMAG = 36.00\nANG=(0.00, 1.50, 0.00)", show.font.text);
	}

	[Fact]
	public void TargetDirectionPointsTheArrowFromCameraSpace()
	{
		Camera cam = Add<Camera>("Camera");
		// The target is offset (-5, 0, -5) from the camera. A camera turned to face +x sees that
		// offset at (5, 0, -5), to its right and behind it, and the arrow's z rotation is asserted
		// as 135 degrees.
		cam.transform.position = new Vector3(1, 0, 1);
		cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(-4, 0, -4);
		TargetDirection td = Add<TargetDirection>("Arrow", t => {
			t.arrow = t.gameObject;
			t.target = target.transform;
			t.cam = cam;
		});
		EngineHost.Frame();
		Quaternion q = td.transform.localRotation;
		Assert.Equal(135, 2 * Mathf.Atan2(q.z, q.w) * Mathf.Rad2Deg, 3);
	}

	[Fact]
	public void RotateTurnsEveryFrame()
	{
		Rotate rotate = Add<Rotate>("Spinner", r => r.rotationVector = new Vector3(0, 2, 0));
		// 45 frames × 2 degrees = 90 degrees about y, which turns forward from +z to +x.
		EngineHost.Frames(45);
		Assert.Equal(1, (rotate.transform.rotation * Vector3.forward).x, 4);
	}

	[Theory]
	[InlineData(Sound.Bong, 1)]
	[InlineData(Sound.Fail, 0)]
	public void ObjectSoundPlaysItsClip(Sound sound, int plays)
	{
		AudioClip clip = new AudioClip();
		// Only Bong has a clip, so requesting Fail plays nothing.
		AudioManager audio = Add<AudioManager>("Audio", a => a.sounds = new[] { new AudioManager.SoundClip { sound = Sound.Bong, clip = clip } });
		audio.gameObject.AddComponent<AudioSource>();
		Add<ObjectSound>("Horn", o => o.sound = sound).Play();
		Assert.Equal(Enumerable.Repeat(clip, plays), audio.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void DontDestroyOnLoadKeepsItsObject()
	{
		GameObject gone = new GameObject("Gone");
		DontDestroyOnLoad kept = Add<DontDestroyOnLoad>("Kept");
		// Loading a scene destroys the object without the component and keeps the one that has it.
		UnitySceneManager.LoadScene("Game");
		Assert.True(kept && !gone);
	}

	[Fact]
	public void MonoBehaviourSingletonIsMadeOnceAndKept()
	{
		// Instance creates its own object named AudioManager. That object survives the load, and
		// an AudioManager added afterwards does not replace it.
		AudioManager first = AudioManager.Instance;
		UnitySceneManager.LoadScene("Game");
		Add<AudioManager>("Second");
		Assert.Same(first, AudioManager.Instance);
		Assert.True(first);
		Assert.Equal("AudioManager", first.name);
	}

	[Fact]
	public void BuildInfoReadsBackFromXml()
	{
		string xml = Serializer.SerializeXML(new BuildInfoDefinition(BuildInfoType.RELEASE, new DateTime(2015, 3, 4, 5, 6, 0), 7, "2.1"));
		BuildInfoDefinition info = (BuildInfoDefinition)new XmlSerializer(typeof(BuildInfoDefinition)).Deserialize(new StringReader(xml));
		Assert.Equal("RELEASE BUILD, version 2.1, build 7, 2015/03/04 05:06", info.ToString());
	}

	[Fact]
	public void XmlExtensionsFindAttributesAndChildren()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<a x='1' y=''><b/><c/><b/></a>");
		XmlNode a = doc.DocumentElement;
		Assert.True(a.HasAttribute("y") && !a.HasAttribute("z"));
		Assert.Equal("1", a.GetAttribute("x"));
		// An attribute that is present but empty returns "", while a missing one returns null.
		Assert.Equal("", a.GetAttribute("y"));
		Assert.Null(a.GetAttribute("z"));
		Assert.Equal("c", a.GetChild("c").Name);
		Assert.Null(a.GetChild("d"));
		// GetChildsWithName returns every matching child, here two of the three, and an empty list
		// when none match.
		Assert.Equal(2, a.GetChildsWithName("b").Count);
		Assert.Empty(a.GetChildsWithName("d"));
	}
}
