using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene {

	static GameObject Button (Type type, GameObject camera, GameObject levels) {
		GameObject button = new GameObject(type.Name);
		button.AddComponent<BoxCollider>();
		Component script = button.AddComponent(type.Name);
		type.GetField("mainCamera").SetValue(script, camera);
		type.GetField("levelsAnchor")?.SetValue(script, levels);
		return button;
	}

	[Theory]
	[InlineData(typeof(playMenuScript), typeof(levelsBackMenuScript), "menuCameraLevels")]
	[InlineData(typeof(optionsMenuScript), typeof(optionsBackMenuScript), "menuCameraOptions")]
	[InlineData(typeof(helpMenuScript), typeof(helpBackScript), "menuCameraHelp")]
	[InlineData(typeof(shopMenuScript), typeof(shopBackMenuScript), "menuCameraShop")]
	[InlineData(typeof(goToShopDefaultScript), typeof(shopBackMenuScript), "menuCameraShop")]
	public void AScreenPlaysItsCameraClipForwardAndItsBackButtonReversesIt (Type forward, Type back, string clip) {
		PlayerPrefs.SetInt("freeGameCompleted", 1);
		GameObject camera = new GameObject("camera");
		Animation animation = Clips(camera, clip);
		AudioSource sound = SoundPlayer("menuSoundPlayer");
		GameObject open = Button(forward, camera, new GameObject("levels"));
		GameObject close = Button(back, camera, new GameObject("levels"));
		Run(0);
		AnimationState state = animation[clip];

		Engine.Click(open);
		Assert.True(animation.isPlaying);
		Assert.Equal((0f, 1f), (state.time, state.speed));
		Engine.Click(close);
		Assert.Equal(1f, state.speed);
		Run(1);
		Assert.Equal(1f, state.time);

		Engine.Click(close);
		Assert.True(animation.isPlaying);
		Assert.Equal((1f, -1f), (state.time, state.speed));
		Run(1);
		Assert.False(animation.isPlaying);
		Assert.Equal(0f, state.time);
		Assert.Equal(new[] { "swoosh", "swoosh" }, sound.oneShots.Select(c => c.name));
	}

	[Fact]
	public void TheLevelsGridShowsWithPlayAndHidesOnBackAndGoToShop () {
		GameObject camera = new GameObject("camera");
		Animation animation = Clips(camera, "menuCameraLevels", "goToShop");
		SoundPlayer("menuSoundPlayer");
		GameObject levels = new GameObject("levels");
		GameObject play = Button(typeof(playMenuScript), camera, levels);
		GameObject back = Button(typeof(levelsBackMenuScript), camera, levels);
		GameObject shop = Button(typeof(goToShopScript), camera, levels);
		levels.SetActive(false);
		Run(0);

		Engine.Click(play);
		Assert.True(levels.activeSelf);
		Run(1);
		Engine.Click(back);
		Assert.False(levels.activeSelf);
		Run(1);
		Engine.Click(play);
		Run(1);
		Engine.Click(shop);
		Assert.False(levels.activeSelf);
		Assert.True(animation.isPlaying);
	}

	[Fact]
	public void TheDefaultShopButtonHidesOncePremiumIsOwned () {
		PlayerPrefs.SetInt("freeGameCompleted", 1);
		PlayerPrefs.SetInt("premium", 1);
		GameObject button = Button(typeof(goToShopDefaultScript), new GameObject("camera"), null);
		Run(0);
		Assert.False(button.activeSelf);
	}
}
