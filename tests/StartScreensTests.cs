/*
 * Drives the start-up scenes through the engine host the way a player would: it loads scenes,
 * clicks named objects, presses keys and runs frames or seconds. It then checks the active scene,
 * which objects exist, where they sit and what the player prefs hold. Every test begins from the
 * clean state the base constructor builds, so prefs written in one test never reach the next.
 * Several asserts come after waits of set length, so they rely on those waits outlasting the
 * scenes' own timed steps.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Issue 4: the start-up chain, the home screen, the settings, the level select and the screen-fit scripts,
/// then the rules they rest on.
/// </summary>
public class StartScreensTests : TestBase
{
	/// <summary>
	/// GameObject.Find only returns active objects, so Shown is false for objects that are hidden
	/// as well as for objects that are missing.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name);
	static bool Shown(string name) => Find(name) != null;
	static float X(string name) => Find(name).transform.position.x;
	/// <summary>
	/// Enumerating a Transform yields only its direct children, so stars nested any deeper under
	/// the level object are not counted.
	/// </summary>
	static int Stars(string level) => Find(level).transform.Cast<Transform>().Count(t => t.name == "Star(Clone)");
	/// <summary>
	/// The banner sits in a private instance field of the ShowAdmob singleton, so it is read by
	/// reflection. Renaming that field breaks every test that calls Banner.
	/// </summary>
	static BannerView Banner() => (BannerView)typeof(ShowAdmob)
		.GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ShowAdmob.Instance);

	/// <summary>
	/// Seeds the difficulty state, the language code and the highest easy level unlocked. Tests
	/// call it before loading the scene that reads these prefs.
	/// </summary>
	static void Progress(int level, string language, int unlock)
	{
		PlayerPrefs.SetInt("state level", level);
		PlayerPrefs.SetString("language", language);
		PlayerPrefs.SetInt("levelEasyMaxUnlock", unlock);
	}

	[Fact]
	public void StartUpRunsBothLoadersToHomeKeepingTheAds()
	{
		// The splash is checked in stages. After 1.6 s the banner is visible, no interstitial is
		// flagged and the splash is still active. One frame later the camera is black, and 2.1 s
		// after that the home screen is active.
		Load("LoadSplash");
		GameObject ads = Find("ShowAdmob");
		EngineHost.RunSeconds(1.6f);
		Assert.True(Banner().IsVisible);
		Assert.False(GameContext.isShowInter);
		Assert.Equal("SplashScreen", EngineHost.CurrentScene);
		EngineHost.RunFrames(1);
		Assert.Equal(Color.black, Camera.main.backgroundColor);
		EngineHost.RunSeconds(2.1f);
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
		// The ads object found before the second loader runs must be the same instance afterwards,
		// so it has to survive both scene changes.
		Load("LoadGame");
		EngineHost.RunFrames(10);
		Assert.True(Find("Fade").GetComponent<SpriteRenderer>().color.a < 1);
		EngineHost.RunSeconds(2.5f);
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
		Assert.True(ads == Find("ShowAdmob") && Shown("AdmobWP") && Banner().IsVisible);
	}

	[Fact]
	public void HomeButtonsOpenScreensDialogsSoundAndLevels()
	{
		Load("HomeScreen");
		Click("Button_Setting");
		EngineHost.RunSeconds(0.5f);
		Assert.True(Shown("Fade") && Find("Setting_screen").transform.localScale == Vector3.one);
		// Keys are held for exactly one frame so they fire once. Escape with settings open must
		// not open the exit dialog, while UpArrow with settings closed does open it.
		EngineHost.SetKey(KeyCode.Escape, true);
		EngineHost.RunFrames(1);
		EngineHost.SetKey(KeyCode.Escape, false);
		Assert.False(Shown("Dialog_exit"));
		Click("Button_close");
		EngineHost.RunSeconds(0.2f);
		Assert.False(Shown("Setting_screen") || Shown("Fade"));
		EngineHost.SetKey(KeyCode.UpArrow, true);
		EngineHost.RunFrames(1);
		EngineHost.SetKey(KeyCode.UpArrow, false);
		Assert.True(Shown("Dialog_exit"));
		Click("Button_cancel");
		EngineHost.RunSeconds(0.2f);
		Assert.False(Shown("Dialog_exit"));
		Click("Button_exit");
		// This click is checked only by the exact line it writes to the host's log.
		Assert.Contains("GooglePlugin.showGooglePlus renbedor.tankclassical", EngineHost.LogLines);
		Click("Button_close_dialog");
		EngineHost.RunSeconds(0.2f);
		Assert.False(Shown("Dialog_exit"));

		AudioSource music = Find("HomeScreenControl").GetComponent<AudioSource>();
		// A State Sound value of 1 means muted. Each click swaps which sound button is active and
		// stops or restarts the home music.
		Click("Button_Sound");
		Assert.True(PlayerPrefs.GetInt("State Sound") == 1 && Shown("Button_Sound_Mute") && !Shown("Button_Sound") && !music.isPlaying);
		Click("Button_Sound_Mute");
		Assert.True(PlayerPrefs.GetInt("State Sound") == 0 && Shown("Button_Sound") && !Shown("Button_Sound_Mute") && music.isPlaying);
		Click("Button_Play");
		Assert.Equal("LevelScreen", EngineHost.CurrentScene);
		Load("HomeScreen");
		Click("Button_exit");
		Click("Button_ok");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void SettingsStoreVolumeAndLevelPresetTheLevelAndReset()
	{
		// Toggles are indexed from 0 by level: stored level 3 turns on toggle 2, and turning on
		// toggle 1 stores level 2.
		PlayerPrefs.SetInt("state level", 3);
		Load("HomeScreen");
		Click("Button_Setting");
		EngineHost.RunFrames(1);
		Setting setting = Find("Setting_screen").GetComponent<Setting>();
		Assert.True(setting.uiToggle[2].value);
		// The slider's 0 to 1 value is stored as a percentage: 0.45 becomes 45 and the label reads
		// "45%". Reset restores 100 and level 1.
		Find("Slider_sound").GetComponent<UISlider>().value = 0.45f;
		Assert.True(PlayerPrefs.GetFloat("sound value") == 45 && setting.labelVolume.text == "45%");
		setting.uiToggle[1].value = true;
		Assert.Equal(2, PlayerPrefs.GetInt("state level"));
		Click("Button_reset");
		Assert.True(PlayerPrefs.GetFloat("sound value") == 100 && PlayerPrefs.GetInt("state level") == 1);
		Assert.Equal("100%", setting.labelVolume.text);
	}

	[Fact]
	public void LevelSelectPagesAndStartsAnUnlockedLevel()
	{
		Progress(1, "EN", 20);
		Load("LoadSplash");
		Load("LevelScreen");
		Assert.Equal("EASY MODE", Find("Text State Level").GetComponent<TextMesh>().text);
		Assert.True(Find("LoadLevel").GetComponent<AudioSource>().isPlaying);
		// With 20 levels unlocked, level 21 ignores the click. Levels sits at -10 because the
		// screen opens on page 2.
		Click("level_lock 21");
		EngineHost.RunSeconds(0.6f);
		Assert.True(EngineHost.CurrentScene == "LevelScreen" && !Shown("Level Unlock 21") && X("Levels") == -10);
		// Paging left moves Levels to x 0 and parks btnLeft at 100, off the first page.
		Click("btnLeft");
		EngineHost.RunSeconds(0.6f);
		Assert.True(X("Levels") == 0 && X("btnLeft") == 100 && X("btnRight") == 4.3f);
		// Starting a level hides the banner and stops the level music at once. After 2.4 s the
		// doors reach about -2.4 and 2.4, and ten frames later MainGame is loaded with LevelMap
		// set to the clicked level.
		Click("Level Unlock 20");
		Assert.False(Banner().IsVisible || Find("LoadLevel").GetComponent<AudioSource>().isPlaying);
		EngineHost.RunSeconds(2.4f);
		Assert.True(Mathf.Abs(X("Door 1") - -2.4f) < 0.05f && Mathf.Abs(X("Door 2") - 2.4f) < 0.05f);
		EngineHost.RunFrames(10);
		Assert.True(EngineHost.CurrentScene == "MainGame" && PlayerPrefs.GetInt("LevelMap") == 20);
	}

	[Fact]
	public void LevelSelectGoesHomeByBackOrEscape()
	{
		Load("LevelScreen");
		// Back reaches home only after a delay, while LeftArrow does so within one frame.
		Click("Button Back");
		EngineHost.RunSeconds(2.5f);
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
		Load("LevelScreen");
		EngineHost.SetKey(KeyCode.LeftArrow, true);
		EngineHost.RunFrames(1);
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
	}

	[Fact]
	public void ScreenFitScriptsStretchTheBackgroundAndColourTheTitle()
	{
		Load("HomeScreen");
		Assert.True(Find("Background").transform.localScale == new Vector3(9.6f, 6.4f, 1));
		Load("LevelScreen");
		TextMesh title = Find("Text State Level").GetComponent<TextMesh>();
		Assert.True(title.GetComponent<Renderer>().sortingLayerName == "TextMesh" && title.color.Equals(Color.yellow));
	}

	/// <summary>
	/// Each page holds 15 levels and shifts Levels by -10. For example, 16 unlocked opens page 2 at
	/// -10, and 31 unlocked opens page 3 at -20.
	/// </summary>
	[Theory]
	[InlineData(15, 1, 0)]
	[InlineData(16, 2, -10)]
	[InlineData(31, 3, -20)]
	[InlineData(60, 4, -30)]
	public void LevelSelectOpensOnThePageOfTheHighestUnlock(int unlock, int page, float x)
	{
		Progress(1, "EN", unlock);
		Load("LevelScreen");
		EngineHost.RunSeconds(0.6f);
		Assert.True(GameContext.INDEX == page && X("Levels") == x);
		// btnLeft is parked at 100 only on page 1, and btnRight only on page 4.
		Assert.True((X("btnLeft") == 100) == (page == 1) && (X("btnRight") == 100) == (page == 4));
	}

	[Fact]
	public void StarsShowOnlyBelowTheHighestUnlock()
	{
		// Level 5 is the highest unlock, so it shows no stars even though starEasy5 is 3. Level 6
		// stays locked with none.
		Progress(1, "EN", 5);
		PlayerPrefs.SetInt("starEasy1", 1);
		PlayerPrefs.SetInt("starEasy4", 2);
		PlayerPrefs.SetInt("starEasy5", 3);
		PlayerPrefs.SetInt("starEasy6", 3);
		Load("LevelScreen");
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { 1, 2, 0, 0 }, new[] { "Level 1", "level_lock 4", "level_lock 5", "level_lock 6" }.Select(Stars));
		Assert.True(Shown("Level Unlock 5") && !Shown("Level Unlock 6"));
	}

	[Theory]
	[InlineData("Viet Nam", "VN", "Chế Độ: Dễ")]
	[InlineData("English", "EN", "EASY MODE")]
	public void LanguagePopupStoresTheCodeTheTitlesRead(string item, string code, string title)
	{
		PlayerPrefs.SetInt("state level", 1);
		Load("HomeScreen");
		Click("Button_Setting");
		// Choosing a popup item stores its language code, and the level screen's title is read in
		// that language.
		Find("Popup_language").GetComponent<UIPopupList>().value = item;
		Assert.Equal(code, PlayerPrefs.GetString("language"));
		Load("LevelScreen");
		Assert.Equal(title, Find("Text State Level").GetComponent<TextMesh>().text);
	}
}
