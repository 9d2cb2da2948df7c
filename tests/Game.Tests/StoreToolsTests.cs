using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BuildVersionInfo;
using IAP;
using Settings;
using UnityEngine;
using Xunit;

public class StoreToolsTests : SceneTest
{
	// Touch spots at 1024x768: bottom-left, bottom-right, top-right, top-left, and a miss in the middle.
	static readonly Vector2[] spots = { new Vector2(10, 10), new Vector2(1000, 10), new Vector2(1000, 700), new Vector2(10, 700), new Vector2(500, 380) };

	/// <summary>
	/// Matches either field, so one lookup serves a control kind such as "Label" or "Texture" and a
	/// caption such as "Clear". It returns the first recorded element that matches, or null when
	/// none does.
	/// </summary>
	static GuiDrawn Drawn(string kindOrText)
	{
		return EngineHost.Drawn.Find(d => d.Kind == kindOrText || d.Text == kindOrText);
	}

	// Runs act with a fresh temp folder as the current directory, holding only the given resource files,
	// as a player without the repo's resources would.
	static void Elsewhere(Action act, params string[] resources)
	{
		// The old directory is kept so that the finally block can restore it. The temp folder is
		// deleted recursively even when act throws, so later tests start from the repo root again.
		string cwd = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(dir + "/Assets/Resources");
		foreach (string r in resources)
			File.WriteAllBytes(dir + "/Assets/Resources/" + r, new byte[0]);
		Directory.SetCurrentDirectory(dir);
		try { act(); }
		finally { Directory.SetCurrentDirectory(cwd); Directory.Delete(dir, true); }
	}

	[Fact]
	public void EveryListedItemGetsAPromptWithItsTextsAndStorePrice()
	{
		// The plug-in is started first because each prompt's message ends with the price that
		// GetInappPrice returns.
		PluginManager.StartPluginManager();
		IAPStoreData.InitPopupQuestions();

		PopupContent noAds = IAPStoreData.popupQuestions["iap_no_ads"];
		Assert.Equal("No Ads", noAds.title);
		// A message is the description, a newline and then the price, e.g. "Remove all ads from
		// the game?" + "\n" + "$1.99".
		Assert.Equal("Remove all ads from the game?\n$1.99", noAds.message);
		Assert.Equal(new[] { "Cancel", "Buy" }, noAds.buttons);
		Assert.Equal(12, IAPStoreData.popupQuestions.Count);
		string symbol;
		foreach (var q in IAPStoreData.popupQuestions)
		{
			// The message is split at its last newline, so whatever comes after it must equal the
			// item's store price.
			Assert.EndsWith("\n" + PluginManager.GetInappPrice(q.Key, true, out symbol), q.Value.message);
			// A text missing from the language file would read as its key's name.
			Assert.False(Enum.IsDefined(typeof(TextEnum), q.Value.title));
			Assert.False(Enum.IsDefined(typeof(TextEnum), q.Value.message.Split('\n')[0]));
		}
	}

	[Fact]
	public void ResultPopupsCarryOneOkAndGetPopupMessageFillsTheParameter()
	{
		foreach (PopupContent p in new[] { PopupContent.contentPurchuaseFail, PopupContent.contentPurchuaseSuccess,
			PopupContent.contentPurchuaseAlreadyDone, PopupContent.restoreFail, PopupContent.restoreSuccess, PopupContent.storeNotReady })
			Assert.Equal(new[] { "OK" }, p.buttons);
		// The item name passed in fills the template's single parameter.
		Assert.Equal("The purchase of No Ads could not be completed. Please try again later.",
			PopupContent.contentPurchuaseFail.GetPopupMessage("No Ads"));
	}

	// The given scene with the given menu current and DevGUITools initialised.
	static void DevScene(string scene = "Menu", string menu = "Shop")
	{
		Application.LoadLevel(scene);
		PluginManager.StartPluginManager();
		// The window is created before MenuManager, so it is already in the menus array when
		// MenuManager wakes. DevGUITools is initialised last, once the scene and the current menu
		// are set.
		MenuWindow window = Add<MenuWindow>(menu);
		Add<MenuManager>("MenuManager", m => m.menus = new[] { window }).OpenMenu(menu);
		DevGUITools.Instance.Init();
	}

	// One touch per frame at the listed spots; true when the console is open after the last.
	static bool Tap(string taps, TouchPhase phase = TouchPhase.Ended)
	{
		// Each character is a digit that indexes spots, so "01231" means bottom-left,
		// bottom-right, top-right, top-left, bottom-right. A character outside 0–4 throws
		// IndexOutOfRangeException.
		foreach (char c in taps)
		{
			EngineHost.Touch(spots[c - '0'].x, spots[c - '0'].y, phase);
			EngineHost.Frame();
		}
		// The console counts as open when its Clear button was drawn.
		return Drawn("Clear") != null;
	}

	[Fact]
	public void FiveCornerTouchesOnTheShopMenuOpenTheDevConsole()
	{
		DevScene();
		// Four corners are not enough, and the gesture's progress carries across Tap calls, so the
		// fifth touch in the next call completes it.
		Assert.False(Tap("0123"));
		Assert.True(Tap("1"));
		Assert.Contains("OPEN CONSOLE", EngineHost.Logs);
	}

	[Theory]
	[InlineData("0101231", false)] // the touch that misses is not taken as the first corner
	[InlineData("01401231", true)]
	public void AMissStartsTheSequenceAgain(string taps, bool open)
	{
		DevScene();
		// Both strings end with the full sequence 01231. In "0101231" a second 0 follows a partial
		// 0,1 and the console stays shut. In "01401231" the middle tap (4) comes between them and
		// the closing sequence opens it.
		Assert.Equal(open, Tap(taps));
	}

	[Theory]
	[InlineData("Loading", "Shop", "false", TouchPhase.Ended)]
	[InlineData("Menu", "Garage", "false", TouchPhase.Ended)]
	[InlineData("Menu", "Shop", "true", TouchPhase.Ended)]
	[InlineData("Menu", "Shop", "false", TouchPhase.Began)]
	public void GestureNeedsEndedTouchesOnTheShopMenuInTheMenuSceneAndNoRemoteBlock(string scene, string menu, string disable, TouchPhase phase)
	{
		PluginManager.StartPluginManager();
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "<settings><param name=\"DISABLE_CONFIG_GESTURE\" type=\"standard\">" + disable + "</param></settings>");
		// The config is read from the temp file before the scene is built, and the file is not
		// needed after that.
		PluginManager.RefreshConfig(file);
		File.Delete(file);
		DevScene(scene, menu);
		Assert.False(Tap("01231", phase));
	}

	[Fact]
	public void ClearDeletesEveryPrefAndDataFolder()
	{
		DevScene();
		PlayerPrefs.SetInt("Stars", 3);
		// This stands for a game data folder, which Clear must remove along with every pref.
		string dir = FileUtils.DataPath + "StoreToolsTests";
		Directory.CreateDirectory(dir);
		File.WriteAllText(dir + "/hints.xml", "x");
		Tap("01231");
		// After the gesture opens the console, the click at (10,10) lands on the Clear button.
		EngineHost.Click(10, 10);
		EngineHost.Frame();
		Assert.False(PlayerPrefs.HasKey("Stars"));
		Assert.False(Directory.Exists(dir));
	}

	[Theory]
	[InlineData(100f, "false")] // PM 1: stubs/Plugins/RemoteSettings
	[InlineData(200f, "true")] // PM 2: stubs/Plugins/RemoteSettings_Test
	public void PmButtonsRereadTheSettingsFileAndCloseTheConsole(float y, string fps)
	{
		DevScene();
		PlayerPrefs.SetInt("Stars", 3);
		Tap("01231");
		// Clearing the parameters means ENABLE_FPS can only come from the settings file the button
		// rereads.
		PluginManager.RemoteParameters.Clear();
		EngineHost.Click(10, y);
		EngineHost.Frames(2);
		Assert.Equal(fps, PluginManagerUtil.GetRemoteParameter(RemoteParamName.ENABLE_FPS));
		// Unlike Clear, the PM buttons leave prefs in place, and no Button is drawn once the
		// console has closed.
		Assert.True(PlayerPrefs.HasKey("Stars"));
		Assert.Null(Drawn("Button"));
	}

	[Fact]
	public void BuildInfoTextRunsAlongTheBottomOfTheScreen()
	{
		Add<BuildVersionGUI>("BuildVersion");
		EngineHost.Frame();
		Assert.Equal("DEVELOPMENT BUILD, version 1.0.3, build 42, 2014/05/20 14:30", Drawn("Label").Text);
		// The label is 20 high and spans the full width, so on the 1024x768 screen its top is 768
		// − 20 = 748.
		Assert.Equal(new Rect(0, 748, 1024, 20), Drawn("Label").Rect);
	}

	[Fact]
	public void WithoutBuildInfoNothingIsDrawn()
	{
		// The component is created with no resources present, and nothing is drawn or logged in
		// the next frame.
		Elsewhere(() => Add<BuildVersionGUI>("BuildVersion"));
		EngineHost.Frame();
		Assert.Empty(EngineHost.Drawn);
		Assert.Empty(EngineHost.Logs);
	}

	// Each promo texture named after its field.
	static void Promo()
	{
		// Every public field of CrossPromoDemo gets a 1x1 texture named after that field, so a
		// test can tell which art is shown from its name, such as cp1 or cp2_phone5.
		Add<CrossPromoDemo>("CrossPromo", p => {
			foreach (FieldInfo f in typeof(CrossPromoDemo).GetFields())
				f.SetValue(p, new Texture2D(1, 1) { name = f.Name });
		});
	}

	[Fact]
	public void CrossPromoLoadsThenShowsTheArtThatOpensTheStorePage()
	{
		Promo();
		// Without its settings file the plug-in cannot start, so it stays not ready.
		Elsewhere(EngineHost.Frame);
		// The Box caption shows LOADING while the plug-in is not ready.
		Assert.StartsWith("LOADING", Drawn("Box").Text);
		PluginManager.StartPluginManager();
		EngineHost.Click(400, 380);
		EngineHost.Frames(2);
		// At the default 1024x768 the button left of centre opens promo 1, which shows cp1.
		// Clicking the art at (100,600) then logs the store page of app 3, and the CROSS PROMO 2
		// button is drawn.
		Assert.Equal("cp1", Drawn("Texture").Image.name);
		EngineHost.Click(100, 600);
		EngineHost.Frames(2);
		Assert.Contains("PluginManager: would open the store page of app YOUR_APP_STORE_ID_3", EngineHost.Logs);
		Assert.NotNull(Drawn("CROSS PROMO 2"));
	}

	[Fact]
	public void TheCrossClosesThePromoWithoutOpeningTheStore()
	{
		Promo();
		EngineHost.Click(400, 380);
		EngineHost.Frames(2);
		// (900,60) is the close cross near the top right, which returns to the buttons without a
		// store log.
		EngineHost.Click(900, 60);
		EngineHost.Frames(2);
		Assert.NotNull(Drawn("CROSS PROMO 1"));
		Assert.DoesNotContain(EngineHost.Logs, l => l.Contains("store page"));
	}

	[Theory]
	[InlineData(960, 640, 0.4f, "cp1_phone4", 1)]
	[InlineData(1136, 640, 0.6f, "cp2_phone5", 2)]
	[InlineData(1536, 2048, 0.6f, "cp2", 3)]
	public void PromoArtAndStoreAppFollowTheScreenSize(int width, int height, float x, string art, int app)
	{
		EngineHost.SetScreen(width, height);
		Promo();
		// x picks the promo button, e.g. 960 * 0.4 = 384 on a 960x640 screen. The width and height
		// then choose the art variant and the store app.
		EngineHost.Click(width * x, height * 0.5f);
		EngineHost.Frames(2);
		Assert.Equal(art, Drawn("Texture").Image.name);
		// 10% of the width and 90% of the height lands on the shown art.
		EngineHost.Click(width * 0.1f, height * 0.9f);
		EngineHost.Frame();
		Assert.Contains("PluginManager: would open the store page of app YOUR_APP_STORE_ID_" + app, EngineHost.Logs);
	}

	[Fact]
	public void PmssButtonAsksForAVideoForCoinsAndHearsThereIsNone()
	{
		int failed = 0;
		PluginManager.FailWhileWathchingVideoEvent += () => failed++;
		Add<PMSSTest>("PMSSTest");
		// The centre click hits the PMSS button, and since the plug-in has no video ads, the
		// failure event fires exactly once.
		EngineHost.Click(512, 384);
		EngineHost.Frame();
		Assert.Contains("PluginManager: no video ads here (VIDEO)", EngineHost.Logs);
		Assert.Equal(1, failed);
	}

	[Fact]
	public void ALoadedReplayThumbnailBecomesTheMaterialsTexture()
	{
		Material mat = new Material(null);
		Add<LoadVideoReplayThumbnail>("Thumbnail", t => t.mat = mat);
		EngineHost.Frame();
		PluginManager.LoadThumbnailFromFile("Game.slnx"); // any existing file stands for the replay's thumbnail
		// The loaded file replaces the material's main texture with a Texture2D.
		Assert.IsType<Texture2D>(mat.mainTexture);
	}

	[Theory]
	[InlineData("Fallback", "Fallback")]
	[InlineData("", "Old")]
	public void AThumbnailErrorFallsBackToTheDefaultTextureOrKeepsTheTexture(string path, string texture)
	{
		Material mat = new Material(null) { mainTexture = new Texture2D(1, 1) { name = "Old" } };
		Add<LoadVideoReplayThumbnail>("Thumbnail", t => { t.mat = mat; t.defaultTexturePath = path; });
		EngineHost.Frame();
		// thumbnail.png is missing, so loading it fails. With defaultTexturePath "Fallback",
		// Fallback.png from Assets/Resources becomes the texture. With an empty path, the texture
		// named Old stays.
		Elsewhere(() => PluginManager.LoadThumbnailFromFile("thumbnail.png"), "Fallback.png");
		Assert.Equal(texture, mat.mainTexture.name);
	}

	static void Select(GameMode mode, VehicleType vehicle, string level)
	{
		// These level settings are what FreeStarsManager reads to find the current mode, vehicle
		// and level.
		LevelSettings s = GameSettings.Instance.levelSettings;
		s.GameMode = mode;
		s.VehicleType = vehicle;
		s.LevelName = level;
	}

	[Fact]
	public void HidingTheFreeStarsOfferLastsUntilTheNextLevelLoadOrRestart()
	{
		AudioClip click = new AudioClip();
		AudioManager audio = Add<AudioManager>("AudioManager", a => a.sounds = new[] { new AudioManager.SoundClip { sound = Sound.Button, clip = click } });
		Button button = Add<Button>("HideFreeStars");
		button.gameObject.AddComponent<HideFreeStarsPanelCommand>();
		FreeStarsManager stars = FreeStarsManager.Instance;

		// Pressing the button hides the offer and plays the Button sound through AudioManager,
		// which is recorded once in the AudioSource's played list.
		button.Press();
		Assert.True(stars.alreadyShownFreeStarOffer);
		Assert.Equal(new[] { click }, audio.GetComponent<AudioSource>().played);
		GameManager game = Add<GameManager>("GameManager");
		// Adding GameManager and running one frame stands for a level load, which clears the
		// hidden flag, and RestartGame clears it the same way.
		EngineHost.Frame();
		Assert.False(stars.alreadyShownFreeStarOffer);
		button.Press();
		game.RestartGame();
		Assert.False(stars.alreadyShownFreeStarOffer);
	}

	[Theory]
	[InlineData(GameMode.Career1, VehicleType.Hilux2)]
	[InlineData(GameMode.Career1, VehicleType.Astra)]
	[InlineData(GameMode.Career2, VehicleType.Lexus)]
	[InlineData(GameMode.Career2, VehicleType.FiatCoupe2)]
	[InlineData(GameMode.Career3, VehicleType.AlfaSaab)]
	[InlineData(GameMode.Career3, VehicleType.FiatPanda)]
	[InlineData(GameMode.Caravans, VehicleType.AstraWithCaravan)]
	[InlineData(GameMode.Caravans, VehicleType.Hilux2WithCaravan)]
	public void EveryPairStartsUnclaimedOnEachLevelOfItsMode(GameMode mode, VehicleType vehicle)
	{
		string[] levels = LevelDataManager.Instance.GetLevelList(mode);
		foreach (string level in levels)
		{
			Select(mode, vehicle, level);
			Assert.False(FreeStarsManager.Instance.IsFreeStarAlreadyUnlockedOnThisLevel());
			FreeStarsManager.Instance.FreeStarGranted();
		}
		// Each pair keeps one "True;" or "False;" entry per level under
		// FreeStars_<mode>_<vehicle>. For example, Career1 has five levels, so claiming every
		// level gives "True;True;True;True;True;".
		Assert.Equal(string.Concat(Enumerable.Repeat("True;", levels.Length)), PlayerPrefs.GetString("FreeStars_" + mode + "_" + vehicle));
	}

	[Fact]
	public void AGrantedStarIsStoredAndANewManagerReadsItBack()
	{
		Select(GameMode.Career1, VehicleType.Hilux2, "level2");
		FreeStarsManager.Instance.FreeStarGranted();
		// level2 sets the second of the five Career1 entries.
		Assert.Equal("False;True;False;False;False;", PlayerPrefs.GetString("FreeStars_Career1_Hilux2"));
		Assert.True(new FreeStarsManager().IsFreeStarAlreadyUnlockedOnThisLevel());
		Select(GameMode.Career1, VehicleType.Hilux2, "level3");
		Assert.False(new FreeStarsManager().IsFreeStarAlreadyUnlockedOnThisLevel());
		// A stored string that cannot be read as the entry list counts as unclaimed.
		PlayerPrefs.SetString("FreeStars_Career1_Hilux2", "True;damaged");
		Assert.False(new FreeStarsManager().IsFreeStarAlreadyUnlockedOnThisLevel());
	}

	[Theory]
	[InlineData(VehicleType.Lexus, "level1", false, "FreeStarsManager: no defined key for FreeStars_Career1_Lexus")]
	[InlineData(VehicleType.Hilux2, "bonus", true, "FreeStarsManager: cannot parse level number (levelname: bonus")]
	public void AnUnknownPairOrUnparsableLevelIsLoggedAndNothingStored(VehicleType vehicle, string level, bool claimed, string error)
	{
		Select(GameMode.Career1, vehicle, level);
		int granted = 0;
		FreeStarsManager.Instance.FreeStarGrantedEvent += () => granted++;
		// Both rows log an error and stop anything being stored, yet FreeStarGrantedEvent still
		// fires once. Afterwards the Lexus row reads as unclaimed and the bonus row as claimed.
		FreeStarsManager.Instance.FreeStarGranted();
		Assert.Contains(error, EngineHost.Logs);
		Assert.Equal(1, granted);
		Assert.False(PlayerPrefs.HasKey("FreeStars_Career1_Hilux2"));
		Assert.Equal(claimed, FreeStarsManager.Instance.IsFreeStarAlreadyUnlockedOnThisLevel());
	}
}
