/*
 * Tests the level-select cubes and the social reward buttons. The constructor gives every test a
 * camera, a menu sound player, a loading object and an inactive levels parent. Cubes built under
 * that parent start only when a test activates it. Clicks, then frames, then scene contents and
 * prefs are checked.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Scene {

	Material dimmed = new Material();
	GameObject camera, levels;
	AudioSource clicks;

	public LevelSelectTests () {
		camera = new GameObject("camera");
		Clips(camera, "menuCameraLevels");
		clicks = SoundPlayer("menuSoundPlayer");
		Make<loadingScript>("loading", "loading");
		levels = new GameObject("levels");
		levels.SetActive(false);
	}

	/// <summary>
	/// Builds a tappable cube under the hidden levels parent. It gets both clips, the dimmed
	/// material to compare against, and an inactive percentage label.
	/// </summary>
	loadLevelMenuScript Cube (string name) {
		loadLevelMenuScript cube = Button<loadLevelMenuScript>(name);
		cube.transform.parent = levels.transform;
		Clips(cube.gameObject, "menuLevelAnimation", "levelCubeBump");
		cube.mainCamera = camera;
		cube.textMaterial = dimmed;
		cube.text = Make<TextMesh>("text");
		cube.text.gameObject.AddComponent<MeshRenderer>();
		cube.percentage = Make<TextMesh>("percentage");
		cube.percentage.gameObject.SetActive(false);
		return cube;
	}

	[Fact]
	public void AnOpenCubeShowsItsScoreAndLoadsItsLevelThroughTheLoadingScreen () {
		PlayerPrefs.SetInt("level_1_1_playable", 1);
		PlayerPrefs.SetInt("level_1_1_percentage", 75);
		AudioSource music = MusicPlayer().audio;
		loadLevelMenuScript cube = Cube("level_1_1");
		levels.SetActive(true);
		Run(0);
		// One frame after activation, the bump clip is 0.125 s in, on layer 2, above the level
		// animation on layer 1.
		Assert.Equal((0.125f, 2, 1), (cube.animation["levelCubeBump"].time, cube.animation["levelCubeBump"].layer, cube.animation["menuLevelAnimation"].layer));
		Assert.NotSame(dimmed, cube.text.renderer.material);
		Assert.Equal("75%", cube.percentage.text);
		Assert.True(cube.percentage.gameObject.activeSelf);

		// The click sound and the music clip change at the click. The loading screen takes one
		// frame and the level one more, after which only the music object is left.
		Engine.Click(cube.gameObject);
		Assert.Equal("click", clicks.oneShots.Single().name);
		Assert.NotNull(music.clip);
		Run(0);
		Assert.Equal("loadingscreen", Application.loadedLevelName);
		Run(0);
		Assert.Equal("level_1_1", Application.loadedLevelName);
		Assert.Equal(new[] { "music" }, Engine.scene.Select(g => g.name));
	}

	[Fact]
	public void ALockedCubeIsDimmedAndIgnoresTaps () {
		// No level_1_2_playable key is set, so this cube is locked.
		loadLevelMenuScript cube = Cube("level_1_2");
		levels.SetActive(true);
		Run(0);
		Assert.Same(dimmed, cube.text.renderer.material);
		Assert.False(cube.percentage.gameObject.activeSelf);
		Engine.Click(cube.gameObject);
		Run(0);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Empty(clicks.oneShots);
	}

	[Fact]
	public void ACinematicCubeHasNoLock () {
		loadCinematicMenuScript cube = Button<loadCinematicMenuScript>("intro_cinematic");
		Clips(cube.gameObject, "menuLevelAnimation", "levelCubeBump");
		cube.mainCamera = camera;
		Run(0);
		Engine.Click(cube.gameObject);
		// As with level cubes, this takes two frames: first the loading screen, then the
		// cinematic.
		Run(0);
		Run(0);
		Assert.Equal("intro_cinematic", Application.loadedLevelName);
	}

	static Component Social (Type type, string plusCoinName, out TextMesh credits, out GameObject plusCoin) {
		credits = Make<TextMesh>("coins");
		credits.gameObject.AddComponent<coinIndicatorScript>();
		plusCoin = Make<plusCoinScript>(plusCoinName).gameObject;
		// Button sets only the fields the given type declares, so one helper serves both social
		// scripts.
		Component script = Button(type, ("coinIndicator", credits.gameObject), ("plusCoin", plusCoin));
		return script;
	}

	[Theory]
	[InlineData(typeof(fbScript), "fbPlusCoin")]
	[InlineData(typeof(twitterScript), "twitterPlusCoin")]
	public void ASocialTapOpensThePageAndGivesOneCreditOnce (Type type, string plusCoinName) {
		PlayerPrefs.SetInt("credits", 5);
		Component social = Social(type, plusCoinName, out TextMesh credits, out GameObject plusCoin);
		Run(0);
		Assert.Equal("5", credits.text);

		Engine.Click(social.gameObject);
		// The tap opens one URL at once and an https page a second later. One second after that,
		// the credit is added and the plus-coin is destroyed.
		Assert.Single(Engine.openedURLs);
		Run(1);
		Assert.StartsWith("https://", Engine.openedURLs[1]);
		Run(1);
		Assert.Equal("6", credits.text);
		Assert.False(plusCoin);

		// A second tap opens one more URL while the game is paused, but credits stay at 6.
		Engine.Click(social.gameObject);
		Engine.Pause(true);
		Run(2);
		Assert.Equal(3, Engine.openedURLs.Count);
		Assert.Equal(6, PlayerPrefs.GetInt("credits"));
	}

	[Theory]
	[InlineData(typeof(fbScript), "fbPlusCoin", "liked")]
	[InlineData(typeof(twitterScript), "twitterPlusCoin", "tweeted")]
	public void ATakenRewardsPlusCoinIsRemovedAtStart (Type type, string plusCoinName, string taken) {
		// With the liked or tweeted key already set, the plus-coin is gone after the first frame.
		PlayerPrefs.SetInt(taken, 1);
		Social(type, plusCoinName, out _, out GameObject plusCoin);
		Run(0);
		Assert.False(plusCoin);
	}
}
