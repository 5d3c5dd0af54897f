/*
 * Tests start-up and options. On a first run, the global options object writes default prefs, sets
 * quality, keeps the screen awake and starts music. The menu camera picks its opening position and
 * track based on whether the player came back from a level. Option buttons flip and save their
 * setting and apply it to sound, music or quality. The purchases anchor keeps one instance across
 * level loads.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene {

	[Fact]
	public void AFreshInstallGetsTheDefaultsAndStartsTheMusic () {
		Make<globalOptionsScript>("globalOptions");
		AudioSource music = MusicPlayer().audio;
		Run(0);

		// On a fresh install the screen never sleeps. The listed keys are set to 1, antialiasing
		// and cumulative score to 0, credits to five, quality to level 1, and music plays.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		foreach (string key in new[] { "firstRun", "reflections", "showDemage", "fracturing", "quality", "sound", "music", "level" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal((0, 5, 0), (PlayerPrefs.GetInt("antialiasing"), PlayerPrefs.GetInt("credits"), PlayerPrefs.GetInt("cumulativeScore")));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ASecondLaunchChangesNothing () {
		// With firstRun already set, no defaults are written: credits stay 7, sound is unset and
		// reads 0, and music does not start.
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetInt("credits", 7);
		Make<globalOptionsScript>("globalOptions");
		AudioSource music = MusicPlayer().audio;
		Run(0);
		Assert.Equal((7, 0), (PlayerPrefs.GetInt("credits"), PlayerPrefs.GetInt("sound")));
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void TestingModeGivesPremiumAndThirtyCredits () {
		PlayerPrefs.SetInt("testing_mode", 1);
		Make<globalOptionsScript>("globalOptions");
		MusicPlayer();
		Run(0);
		Assert.Equal((1, 30), (PlayerPrefs.GetInt("premium"), PlayerPrefs.GetInt("credits")));
	}

	[Fact]
	public void ALevelLoadClearsTheLevelScore () {
		PlayerPrefs.SetInt("levelScore", 120);
		globalOptionsScript options = Make<globalOptionsScript>("globalOptions");
		// The options object survives the load, and levelScore reads 0 in the new level. firstRun
		// is set after creation but before the first frame runs.
		Object.DontDestroyOnLoad(options.gameObject);
		PlayerPrefs.SetInt("firstRun", 1);
		Application.LoadLevel("level_1_1");
		Run(0);
		Assert.Equal(0, PlayerPrefs.GetInt("levelScore"));
	}

	static (mainCameraMenuScript, Transform, Transform) MenuCamera () {
		mainCameraMenuScript camera = Make<mainCameraMenuScript>("camera");
		Clips(camera.gameObject, "menuCameraAnimation1");
		camera.introPosition = new GameObject("intro").transform;
		camera.introPosition.position = new Vector3(0, 50, -80);
		camera.defaultPosition = new GameObject("default").transform;
		camera.defaultPosition.position = new Vector3(0, 10, -20);
		return (camera, camera.introPosition, camera.defaultPosition);
	}

	[Fact]
	public void TheMenuOpensOnTheIntroAndMovesAfterSixSeconds () {
		var (camera, intro, _) = MenuCamera();
		AudioSource music = MusicPlayer().audio;
		Run(0);
		Assert.Equal(intro.position, camera.transform.position);
		Assert.Equal("track0", music.clip.name);
		// Run(0) plus Run(5.75f) is 47 frames, or 5.875 s, and the camera is still idle. Two more
		// frames pass 6 s and the camera clip plays.
		Run(5.75f);
		Assert.False(camera.animation.isPlaying);
		Run(0.25f);
		Assert.True(camera.animation.isPlaying);
	}

	[Fact]
	public void BackFromAGameTheMenuOpensOnTheDefaultPosition () {
		// menuFromGame marks a return from a level. The camera opens at the default position, the
		// second track plays, and the flag is reset to 0.
		PlayerPrefs.SetInt("menuFromGame", 1);
		var (camera, _, home) = MenuCamera();
		AudioSource music = MusicPlayer().audio;
		Run(0);
		Assert.Equal(home.position, camera.transform.position);
		Assert.Equal("track1", music.clip.name);
		Assert.Equal(0, PlayerPrefs.GetInt("menuFromGame"));
	}

	static optionButtonScript Option (string name, Material off, Material on) {
		optionButtonScript option = Button<optionButtonScript>(name);
		option.indicator = Make<MeshRenderer>(name + "Indicator").gameObject;
		// The indicator materials are indexed by the setting: off at 0, on at 1.
		option.indicatorMaterial = new[] { off, on };
		option.restartNeededWindow = new GameObject("restartNeeded");
		option.restartNeededWindow.SetActive(false);
		return option;
	}

	[Fact]
	public void OptionsFlipSaveAndApplyTheirSetting () {
		foreach (string key in new[] { "music", "sound", "quality" }) PlayerPrefs.SetInt(key, 1);
		Material off = new Material(), on = new Material();
		AudioSource generic = SoundPlayer("genericSoundPlayer"), menu = SoundPlayer("menuSoundPlayer");
		AudioSource music = MusicPlayer().audio;
		optionButtonScript musicOption = Option("musicAnchor", off, on);
		GameObject sound = Option("soundAnchor", off, on).gameObject, quality = Option("qualityAnchor", off, on).gameObject;
		Run(1);
		Assert.Same(on, musicOption.indicator.renderer.material);

		// The pref and the music change at the click, but the indicator material updates only on
		// the next frame.
		Engine.Click(musicOption.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.False(music.isPlaying);
		Assert.Same(on, musicOption.indicator.renderer.material);
		Run(0);
		Assert.Same(off, musicOption.indicator.renderer.material);
		Engine.Click(musicOption.gameObject);
		Assert.True(music.isPlaying);

		// Turning sound off silences the listener and both sound players, and it stops the music
		// too.
		Engine.Click(sound);
		Run(0);
		Assert.Equal((0f, 0f, 0f), (AudioListener.volume, generic.volume, menu.volume));
		Assert.False(music.isPlaying);

		// Quality steps from 1 to 0 on the first click and to 2 on the second.
		Engine.Click(quality);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Engine.Click(quality);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Theory]
	[InlineData("mainMenu", false)]
	[InlineData("level_1_1", true)]
	public void ReflectionsAskForARestartOnlyOutsideTheMainMenu (string level, bool asked) {
		Application.LoadLevel(level);
		Run(0);
		SoundPlayer("genericSoundPlayer");
		optionButtonScript reflections = Option("reflectionsAnchor", new Material(), new Material());
		Run(0);
		// The restart window opens in a level but not in mainMenu.
		Engine.Click(reflections.gameObject);
		Assert.Equal(asked, reflections.restartNeededWindow.activeSelf);
	}

	[Fact]
	public void OnePurchasesAnchorIsKeptAndLoadsThePurchases () {
		// The first anchor loads purchases in its first frame and survives two level loads. A
		// second anchor made later is destroyed, and loading purchases does not grant premium.
		GameObject first = Make<inappAnchorScript>("inappAnchor", "inappAnchor").gameObject;
		Run(0);
		Assert.True(AndroidPurchases.loaded);
		Application.LoadLevel("level_1_1");
		Run(0);
		Application.LoadLevel("mainMenu");
		Run(0);
		GameObject second = Make<inappAnchorScript>("inappAnchor", "inappAnchor").gameObject;
		Run(0);
		Assert.True(first);
		Assert.False(second);
		Assert.NotEqual(1, PlayerPrefs.GetInt("premium"));
	}
}
