/*
 * Builds menu scenes from components and checks menu opening and closing, the dimmers that fade
 * behind listed menus, touch blocking, loading hints, shop screens, list clipping, sprite scaling
 * and conditional texts. Menus creates the MenuManager that most tests drive, and Dimming adds two
 * dimmers on top of it. Dimmer state is read from mesh vertex colours and renderer flags after
 * EngineHost advances time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Settings;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Set by Menus; tests call OpenMenu and CloseMenu on it.
	/// </summary>
	MenuManager menus;

	// A MenuManager with these menus (the first is returned), as the menu scene sets it up.
	MenuWindow Menus(params string[] names)
	{
		MenuWindow[] windows = Array.ConvertAll(names, n => Add<MenuWindow>(n));
		menus = Add<MenuManager>("MenuManager", m => m.menus = windows);
		return windows[0];
	}

	static Dimmer MakeDimmer(string name)
	{
		return Add<Dimmer>(name, d => {
			d.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			d.gameObject.AddComponent<Renderer>();
			// Each dimmer fades over half a second between alpha 0 and alpha 0.8.
			d.animationTime = 0.5f;
			d.colorsDimm = new[] { new Color(0, 0, 0, 0.8f) };
			d.colorsTransparent = new[] { new Color(0, 0, 0, 0) };
		});
	}

	static float Alpha(Component c)
	{
		// Reads the alpha of the first vertex colour of the filter's mesh.
		return c.GetComponent<MeshFilter>().mesh.colors[0].a;
	}

	DimmManager Dimming(out Dimmer menu, out Dimmer all)
	{
		Menus("Shop", "Garage");
		Dimmer m = menu = MakeDimmer("MenuDimmer"), a = all = MakeDimmer("AllDimmer");
		return Add<DimmManager>("DimmManager", d => {
			// Only Shop is listed, on the Menu layer. Garage stays unlisted, and the Everything
			// dimmer is reached only by the rate prompt.
			d.dimmMenus = new[] { new DimmManager.DimmedMenu { menuName = "Shop", dimmerLayer = DimmLayer.Menu } };
			d.dimmers = new[] { new DimmManager.DimmerSetup { dimmLayer = DimmLayer.Menu, dimmer = m },
				new DimmManager.DimmerSetup { dimmLayer = DimmLayer.Everything, dimmer = a } };
		});
	}

	[Fact]
	public void OpenAndCloseMenuRaiseEventsAndSetCurrentMenu()
	{
		MenuWindow shop = Menus("Shop", "Garage");
		shop.gameObject.SetActive(false);
		List<string> seen = new List<string>();
		menus.MenuOpen += w => seen.Add("open " + w.name);
		menus.MenuOpened += w => seen.Add("opened " + w.name);
		menus.MenuClose += w => seen.Add("close " + w.name);

		menus.OpenMenu("Shop");
		Assert.True(shop.gameObject.activeSelf);
		Assert.Same(shop, menus.CurrentMenu);
		menus.OpenMenu("Garage");
		// Closing Shop makes the still-open Garage current again, and closing that leaves no
		// current menu.
		menus.CloseMenu("Shop");
		Assert.False(shop.gameObject.activeSelf);
		Assert.Equal("Garage", menus.CurrentMenu.name);
		menus.CloseMenu("Garage");
		Assert.Null(menus.CurrentMenu);
		Assert.Equal("open Shop,opened Shop,open Garage,opened Garage,close Shop,close Garage", string.Join(",", seen));
	}

	[Fact]
	public void CloseMenuAtStartClosesItsMenuAtStart()
	{
		MenuWindow shop = Menus("Shop");
		Add<CloseMenuAtStart>("Closer", c => c.menuName = "Shop");
		// The menu stays open until the first frame runs the closer's start code.
		Assert.True(shop.gameObject.activeSelf);
		EngineHost.Frame();
		Assert.False(shop.gameObject.activeSelf);
	}

	[Fact]
	public void ListedMenuFadesItsLayersDimmerInAndOut()
	{
		Dimmer dimmer, all;
		DimmManager dimm = Dimming(out dimmer, out all);
		int enabled = 0, disabled = 0;
		dimm.DimmerEnabled += () => enabled++;
		dimm.DimmerDisabled += () => disabled++;

		menus.OpenMenu("Shop");
		// A quarter second is halfway through the fade, so alpha lies between the end values and
		// the enabled event has not fired yet.
		EngineHost.RunFor(0.25f);
		Assert.True(dimmer.renderer.enabled);
		Assert.InRange(Alpha(dimmer), 0.2f, 0.6f);
		Assert.Equal(0, enabled);
		// After 0.75 seconds in total the fade is done, alpha is 0.8 and the event has fired once.
		EngineHost.RunFor(0.5f);
		Assert.Equal(0.8f, Alpha(dimmer), 3);
		Assert.Equal(1, enabled);
		// Reopening a menu that is already dimmed raises no second enabled event.
		menus.OpenMenu("Shop");
		EngineHost.RunFor(1f);
		Assert.Equal(1, enabled);

		menus.CloseMenu("Shop");
		EngineHost.RunFor(1f);
		Assert.Equal(0f, Alpha(dimmer));
		Assert.False(dimmer.renderer.enabled);
		Assert.Equal(1, disabled);
		// The Everything dimmer is never switched on by a Menu-layer menu.
		Assert.False(all.renderer.enabled);
	}

	[Fact]
	public void UnlistedMenuChangesNoDimmer()
	{
		Dimmer dimmer, all;
		Dimming(out dimmer, out all);
		menus.OpenMenu("Garage");
		EngineHost.RunFor(1f);
		Assert.False(dimmer.isEnabled || dimmer.renderer.enabled || all.renderer.enabled);
		Assert.Equal(0f, Alpha(dimmer));
	}

	[Fact]
	public void TouchBlockingRequestsAreCounted()
	{
		Dimmer dimmer, all;
		DimmManager dimm = Dimming(out dimmer, out all);
		// Touch blocking is counted: two enables need two disables before touches are free again.
		dimm.EnableDimm(true, DimmLayer.Menu);
		dimm.EnableDimm(true, DimmLayer.Menu);
		dimm.DisableDimm(true, DimmLayer.Menu);
		Assert.True(DragObserver.Instance.BlockTouches);
		dimm.DisableDimm(true, DimmLayer.Menu);
		Assert.False(DragObserver.Instance.BlockTouches);
	}

	[Fact]
	public void RatePromptDimsEverythingUntilClosed()
	{
		Dimmer dimmer, all;
		Dimming(out dimmer, out all);
		// The prompt dims only the Everything layer and leaves touches unblocked.
		PluginManager.ShowRateThisApp();
		EngineHost.RunFor(1f);
		Assert.Equal(0.8f, Alpha(all), 3);
		Assert.True(all.renderer.enabled);
		Assert.False(dimmer.renderer.enabled || DragObserver.Instance.BlockTouches);
		PluginManager.CloseRateThisApp();
		EngineHost.RunFor(1f);
		Assert.Equal(0f, Alpha(all));
		Assert.False(all.renderer.enabled);
	}

	[Theory, InlineData(true), InlineData(false)]
	public void BelsarioDimmerFadesToMenuColourAndBackOnlyWhenFlagged(bool toDefault)
	{
		Menus("Shop");
		Color red = new Color(1, 0, 0, 0.5f), none = new Color(0, 0, 0, 0);
		BelsarioDimmer dimmer = Add<BelsarioDimmer>("Belsario", d => {
			d.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			d.gameObject.AddComponent<Renderer>();
			d.animationTime = 0.4f;
			d.defaultColor = none;
			d.menus = new List<BelsarioDimmer.DimHelperClass> { new BelsarioDimmer.DimHelperClass { menuName = "Shop", dimColor = red, goToDefaultOnMenuClose = toDefault } };
		});
		Mesh mesh = dimmer.GetComponent<MeshFilter>().sharedMesh;
		Assert.False(dimmer.renderer.enabled);
		EngineHost.Frame();

		menus.OpenMenu("Shop");
		EngineHost.RunFor(0.1f);
		// 0.1 seconds into a 0.4-second fade, the red channel is partway up.
		Assert.InRange(mesh.colors[3].r, 0.1f, 0.9f);
		EngineHost.RunFor(0.5f);
		Assert.Equal(new[] { red, red, red, red }, mesh.colors);
		Assert.True(dimmer.renderer.enabled);

		menus.CloseMenu("Shop");
		EngineHost.RunFor(0.5f);
		// With the flag off, the mesh stays red and the renderer stays on after the menu closes.
		Assert.Equal(toDefault ? none : red, mesh.colors[0]);
		Assert.Equal(!toDefault, dimmer.renderer.enabled);
	}

	static string Word(int n)
	{
		// Adding n to LoadingHints_01 assumes the hint words have consecutive enum values.
		return LanguageManager.wordsDictionary[TextEnum.LoadingHints_01 + n];
	}

	HintsBox Hints(string scene, out exSpriteFont font)
	{
		// The loaded scene decides whether the stored hint is kept on the first open.
		Application.LoadLevel(scene);
		Menus("Loading");
		exSpriteFont f = font = Add<exSpriteFont>("HintFont");
		exSpriteBorder border = Add<exSpriteBorder>("HintBorder");
		return Add<HintsBox>("HintsBox", h => { h.hintFont = f; h.border = border; h.displayMode = TextDisplayMode.Uppercase; });
	}

	[Theory, InlineData("Game", true), InlineData("Menu", false)]
	public void LoadingMenuShowsStoredHintFirstThenRandomOnes(string scene, bool storedFirst)
	{
		exSpriteFont font;
		HintsBox box = Hints(scene, out font);
		GameSettings.Instance.levelSettings.GameMode = GameMode.Career2;
		GameSettings.Instance.CurrentHint = 5;

		menus.OpenMenu("Loading");
		// In the Game scene the stored hint 5 is shown first; in the Menu scene it is replaced at
		// once.
		Assert.Equal(storedFirst, GameSettings.Instance.CurrentHint == 5);
		for (int i = 0; i < 2; i++)
		{
			int hint = GameSettings.Instance.CurrentHint;
			// The text is Word(hint % 12) in upper case, and the border grows 10 per character
			// plus 300: an 8-letter hint gives width 380.
			Assert.Equal(Word(hint % 12).ToUpper(), font.text);
			Assert.Equal(font.text.Length * 10 + 300, box.border.width);
			menus.OpenMenu("Loading");
			// Every reopening picks a different hint from the one shown.
			Assert.NotEqual(hint, GameSettings.Instance.CurrentHint);
		}
	}

	[Fact]
	public void HintsBoxHidesInTheLoadingScene()
	{
		exSpriteFont font;
		HintsBox box = Hints(UnitySceneManager.LoadingSceneName, out font);
		menus.OpenMenu("Loading");
		Assert.False(box.gameObject.activeSelf);
		// In the loading scene the box hides and no hint text is set.
		Assert.Equal("", font.text);
	}

	[Theory, InlineData(0, 0), InlineData(23, 11), InlineData(24, -1)]
	public void ModeHintsAreTheLanguageHintsWithDefaultsAppended(int index, int word)
	{
		// Indices 0 and 23 give Word(0) and Word(11). Index 24 is past the end and gives the
		// shared Hint.ErrorHint instance.
		Hint hint = HintsDataManager.Instance.GetHint(GameMode.Caravans, index);
		if (word < 0)
			Assert.Same(Hint.ErrorHint, hint);
		else
			Assert.Equal(Word(word), hint.text);
	}

	[Fact]
	public void SaveHintsFileWritesDefaultHintsXml()
	{
		// The shipped file is read first and written back in finally, so later runs see it
		// unchanged even when an assert fails.
		string file = "Assets/Resources/Hints/defaultHints.txt", shipped = File.ReadAllText(file);
		try
		{
			HintsDataManager.Instance.SaveHintsFile(new[] { "Go slow", "Look back" });
			XElement root = XDocument.Load(file).Root;
			// This is XmlSerializer's layout for a string array: an ArrayOfString root with one
			// child per string, in order.
			Assert.Equal("ArrayOfString", root.Name.LocalName);
			Assert.Equal(new[] { "Go slow", "Look back" }, root.Elements().Select(e => e.Value));
		}
		finally
		{
			File.WriteAllText(file, shipped);
		}
	}

	[Fact]
	public void ShopScreensShowTheDefaultThenTheAskedOne()
	{
		GameObject[] screens = { new GameObject("A"), new GameObject("B"), new GameObject("C") };
		ShopScreensSimpleManager shop = Add<ShopScreensSimpleManager>("Shop", s => { s.screensArray = screens; s.defaultIndex = 1; });
		EngineHost.Frame();
		// After the first frame only the default index 1, B, is active.
		Assert.Equal("B", string.Concat(screens.Where(s => s.activeSelf).Select(s => s.name)));
		// Enabling screen 2 also turns B off.
		shop.EnableShopScreen(2);
		Assert.Equal("C", string.Concat(screens.Where(s => s.activeSelf).Select(s => s.name)));
	}

	[Fact]
	public void MenuElementFindsOnlyTheUnsetParts()
	{
		GameObjectAnimation set = Add<GameObjectAnimation>("Other", a => a.clipName = "Show");
		BoundsObject bounds = null;
		MenuElement element = Add<MenuElement>("Element", e => {
			e.gameObjectAnimation = set;
			e.gameObject.AddComponent<GameObjectAnimation>();
			bounds = e.gameObject.AddComponent<BoundsObject>();
		});
		// A field that is already set is kept even though the element's object has its own
		// GameObjectAnimation. The unset boundsObject is filled from the element's own object.
		Assert.Same(set, element.gameObjectAnimation);
		Assert.Same(bounds, element.boundsObject);
		Assert.True(element.IsAnimationPlayable);
	}

	[Fact]
	public void ListClippingWritesClipRectOnlyWhenTheListMoved()
	{
		Material material = new Material(Shader.Find("Clip"));
		SlideList list = Add<SlideList>("List", l => l.VisibleArea = new Vector2(300, 200));
		list.transform.position = new Vector3(1, 2, 3);
		Add<ListClipping>("Clipping", c => { c.list = list; c.elementMaterials = new[] { material }; });
		EngineHost.Frame();
		// The clip rect holds the list position's x and y and the visible width and height; z is
		// dropped.
		Assert.True(material.GetVector("_ClipRect") == new Vector4(1, 2, 300, 200));
		// Zeroing the vector by hand shows whether the next frame writes it again.
		material.SetVector("_ClipRect", new Vector4());
		EngineHost.Frame();
		// The list has not moved, so nothing is written.
		Assert.True(material.GetVector("_ClipRect") == new Vector4());
		list.transform.position = new Vector3(5, 2, 0);
		EngineHost.Frame();
		Assert.True(material.GetVector("_ClipRect") == new Vector4(5, 2, 300, 200));
	}

	[Fact]
	public void SpriteScaleFollowsTheScreenAspect()
	{
		EngineHost.SetScreen(1400, 900);
		exSprite sprite = Add<exSprite>("Sprite");
		Add<SetSpriteScaleToAspect>("Scaler", s => {
			s.sprite = sprite;
			s.aspectMin = new Vector2(4, 3);
			s.aspectMax = new Vector2(16, 9);
			s.scaleMin = 1;
			s.scaleMax = 2;
		});
		// 1400/900 ≈ 1.556 lies halfway between 4/3 ≈ 1.333 and 16/9 ≈ 1.778, and halfway from
		// scale 1 to scale 2 is 1.5 on both axes.
		Assert.Equal(1.5f, sprite.scale.x, 4);
		Assert.Equal(1.5f, sprite.scale.y, 4);
	}

	class Rating : ConditionalText
	{
		public override string[][] Texts { get { return new[] { new[] { "Try again" }, new[] { "Good", "Great" } }; } }
		/// <summary>
		/// Inputs below 0.5 pick the first set, and every other input picks the second.
		/// </summary>
		protected override int ConditionSelector(float input) { return input < 0.5f ? 0 : 1; }
	}

	[Fact]
	public void ConditionalTextPicksAnyTextOfTheSelectedSet()
	{
		Rating rating = Add<Rating>("Rating");
		Assert.Equal("Try again", rating.GetText(0.2f));
		// Forty draws are expected to hit both texts of the second set, and never the first set's
		// text.
		Assert.Equal(new[] { "Good", "Great" }, Enumerable.Range(0, 40).Select(i => rating.GetText(0.9f)).Distinct().OrderBy(s => s));
	}
}
