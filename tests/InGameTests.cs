/*
 * Tests in-game scripts one at a time. Each test builds only the objects a script reads, wires its
 * fields, then moves time on with Run in 0.125 s frames or with Engine.Frame directly. It then
 * checks positions, activity, clip speeds, sounds and saved prefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests : Scene {

	[Fact]
	public void APlatformWithoutAnimationLosesItsRigidbody () {
		platformScript platform = Make<platformScript>("platform");
		platform.gameObject.AddComponent<Rigidbody>();
		Run(0);
		// With no Animation on the object, the Rigidbody is gone after the first frame.
		Assert.Null(platform.gameObject.rigidbody);
	}

	[Fact]
	public void InLevel3_8ThePlatformClipsSpeedUpOverFiveSeconds () {
		Run(30);
		Application.LoadLevel("level_3_8");
		Run(0);
		platformScript platform = Make<platformScript>("platform");
		platform.gameObject.AddComponent<Rigidbody>();
		Animation clips = Clips(platform.gameObject, "level_3_8_1", "level_3_8_2");
		Run(2.5f);
		// Run(2.5f) is 20 frames, half of the five-second ramp, so both clips play at half speed.
		// Unlike the test above, the Rigidbody stays when clips are present.
		Assert.Equal((0.5f, 0.5f), (clips["level_3_8_1"].speed, clips["level_3_8_2"].speed));
		Assert.NotNull(platform.gameObject.rigidbody);
		Run(5);
		// Forty more frames pass the end of the ramp, and the speed holds at 1.
		Assert.Equal(1f, clips["level_3_8_2"].speed);
	}

	[Fact]
	public void AShakeMovesTheMainCameraThenItComesBackToRest () {
		Transform camera = Make<cameraShakeScript>("camera", "MainCamera").transform;
		camera.position = new Vector3(1, 2, 3);
		platformScript platform = Make<platformScript>("platform");
		Run(0);
		platform.gameObject.SendMessage("shakeCamera");
		// Two frames into the shake, the camera is off its rest point by under 0.1 on each axis.
		// Eight frames later it is back exactly.
		Run(0.25f);
		Vector3 offset = camera.position - new Vector3(1, 2, 3);
		Assert.NotEqual(new Vector3(), offset);
		Assert.All(new[] { offset.x, offset.y, offset.z }, d => Assert.InRange(d, -0.1f, 0.1f));
		Run(1);
		Assert.Equal(new Vector3(1, 2, 3), camera.position);
	}

	[Fact]
	public void TheObservingCameraIsDraggedInsideTheWallsUnlessAnOverlayWasUp () {
		// Each wall is 100 by 10 in plan and stands 50 units out on one axis.
		Transform Wall (float x, float z) {
			Transform wall = new GameObject("wall").transform;
			(wall.position, wall.localScale) = (new Vector3(x, 0, z), new Vector3(100, 1, 10));
			return wall;
		}
		observingCameraScript camera = Make<observingCameraScript>("camera");
		camera.transform.position = new Vector3(0, 20, 0);
		(camera.frontWall, camera.backWall, camera.rightWall, camera.leftWall) = (Wall(0, 50), Wall(0, -50), Wall(50, 0), Wall(-50, 0));
		(camera.opacity, camera.menuOpacity) = (Make<GUITexture>("opacity"), Make<GUITexture>("menuOpacity"));
		camera.opacity.gameObject.SetActive(false);
		camera.menuOpacity.gameObject.SetActive(false);
		void Drag (float x, float y, bool held = true) {
			Engine.SetMouse(new Vector3(x, y, 0), held);
			Engine.Frame(0.125f);
		}
		Run(0);
		// After one frame the camera should be pitched 60 degrees. The last argument compares to
		// three decimal places.
		Assert.Equal(60, camera.transform.localEulerAngles.x, 3);

		// The first drag only records the press point. The mouse then moves by (-20, -10) and the
		// camera by (+2, 0, +1), so it travels a tenth of a unit per pixel against the mouse, with
		// screen y driving world z.
		Drag(100, 100);
		Drag(80, 90);
		Assert.Equal(new Vector3(2, 20, 1), camera.transform.position);
		// A delta of (-3080, -3090) would carry the camera over 300 units, but it stops at 44 on
		// both axes.
		Drag(-3000, -3000);
		Assert.Equal(new Vector3(44, 20, 44), camera.transform.position);
		// The opposite swing stops at -44 on x but at -49 on z, so the limits are not symmetric.
		Drag(3000, 3000);
		Assert.Equal(new Vector3(-44, 20, -49), camera.transform.position);
		Drag(3000, 3000, false);

		// This press begins while the menu overlay is active. After the overlay hides, the held
		// drag still moves nothing.
		camera.menuOpacity.gameObject.SetActive(true);
		Drag(0, 0);
		camera.menuOpacity.gameObject.SetActive(false);
		Drag(100, 100);
		Assert.Equal(new Vector3(-44, 20, -49), camera.transform.position);

		// Deactivating the camera puts it back at its starting position.
		camera.gameObject.SetActive(false);
		Assert.Equal(new Vector3(0, 20, 0), camera.transform.position);
	}

	[Fact]
	public void TheMenuOverlayHidesTheShotIconsWhileItIsUp () {
		opacityScript overlay = Make<opacityScript>("menuOpacity");
		(overlay.iconAnchor, overlay.iconCursor) = (new GameObject("iconAnchor"), new GameObject("iconCursor"));
		overlay.gameObject.SetActive(false);
		Run(0);
		overlay.gameObject.SetActive(true);
		// The icons hide as soon as the overlay is enabled, before any frame runs. The following
		// frame sets z to 10.
		Assert.False(overlay.iconAnchor.activeSelf || overlay.iconCursor.activeSelf);
		Run(0);
		Assert.Equal(10, overlay.transform.position.z);
		overlay.gameObject.SetActive(false);
		Assert.True(overlay.iconAnchor.activeSelf && overlay.iconCursor.activeSelf);
	}

	[Fact]
	public void TheTutorialTapShowsTheControlsAndHidesItself () {
		AudioSource clicks = SoundPlayer("genericSoundPlayer");
		// The tutorial gets no reference to these icons, so they are set apart by their tags.
		Renderer[] icons = { Make<MeshRenderer>("shot1", "shotIcon"), Make<MeshRenderer>("shot2", "shotIcon"), Make<MeshRenderer>("cursor", "iconCursor") };
		foreach (Renderer icon in icons) icon.enabled = false;
		tutorialEagleEye tutorial = Button<tutorialEagleEye>("tutorial");
		GUITexture eye = Make<GUITexture>("eyeIcon");
		eye.enabled = false;
		(tutorial.eyeIcon, tutorial.menuButton, tutorial.fireIcon) = (eye.gameObject, new GameObject("menuButton"), new GameObject("fireIcon"));
		tutorial.menuButton.SetActive(false);
		tutorial.fireIcon.SetActive(false);
		Run(0);
		Assert.True(eye.enabled);

		// One click plays the click sound once, turns on every tagged icon, shows the menu button
		// and the fire icon, and deactivates the tutorial.
		Engine.Click(tutorial.gameObject);
		Assert.Equal("click", clicks.oneShots.Single().name);
		Assert.All(icons, icon => Assert.True(icon.enabled));
		Assert.True(tutorial.menuButton.activeSelf && tutorial.fireIcon.activeSelf);
		Assert.False(tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void TheHudPlacesTheNextShotAnchorAndShowsLevelAndProgress () {
		PlayerPrefs.SetInt("level", 3);
		nextShotAnchorScript anchor = Make<nextShotAnchorScript>("nextShotAnchor");
		anchor.GUI3DCamera = Make<Camera>("GUI3DCamera");
		TextMesh label = Make<TextMesh>("playerLevel");
		label.gameObject.AddComponent<playerLevelScript>();
		progressBarScript bar = Make<progressBarScript>("progressBar");
		AudioSource sound = bar.gameObject.AddComponent<AudioSource>();
		bar.transform.localScale = new Vector3(0, 1, 1);
		Run(0);
		// The anchor sits at a tenth of the screen width and height, at depth 0.4.
		Assert.Equal(new Vector3(Screen.width * 0.1f, Screen.height * 0.1f, 0.4f), anchor.transform.position);
		Assert.Equal("Level: 3", label.text);
		Assert.Equal(1, sound.pitch);

		// At this bar width the pitch is expected to be 1.5 to four places, where it was 1 at
		// width 0.
		bar.transform.localScale = new Vector3(0.6585692f, 1, 1);
		bar.gameObject.SendMessage("toggleSound", true);
		Run(0);
		Assert.Equal(1.5f, sound.pitch, 4);
		Assert.True(sound.isPlaying);
		// toggleSound(false) stops the sound without waiting for a frame.
		bar.gameObject.SendMessage("toggleSound", false);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void ThePremiumOutroTellsItsCaptionsThenShowsTheCredits () {
		premiumOutroCameraScript outro = Make<premiumOutroCameraScript>("camera");
		outro.text = Make<GUIText>("caption");
		GameObject[] stones = { new GameObject("stones2"), new GameObject("stones3"), new GameObject("stones4"), new GameObject("stones5") };
		(outro.stoneGroup2, outro.stoneGroup3, outro.stoneGroup4, outro.stoneGroup5) = (stones[0], stones[1], stones[2], stones[3]);
		outro.creditsAnchor = new GameObject("credits");
		foreach (GameObject hidden in stones.Append(outro.creditsAnchor)) hidden.SetActive(false);
		Run(0);
		// Completion is saved in the first frame, before any caption shows.
		Assert.Equal(1, PlayerPrefs.GetInt("premium_game_completed"));

		Run(4.5f);
		string[] captions = new string[7];
		// After 36 frames the captions run. Each step reads the current caption, then waits 40
		// frames. Stone groups appear one per caption from the third: for i = 0 to 6 the counts
		// are 0, 0, 1, 2, 3, 4, 4.
		for (int i = 0; i < 7; i++) {
			captions[i] = outro.text.text;
			Assert.Equal(Math.Clamp(i - 1, 0, 4), stones.Count(s => s.activeSelf));
			Run(5);
		}
		// All seven captions are distinct and non-empty. After the last one, the text is cleared
		// and the credits show.
		Assert.Equal(7, captions.Distinct().Count(c => !string.IsNullOrEmpty(c)));
		Assert.Equal("", outro.text.text);
		Assert.True(outro.creditsAnchor.activeSelf);
	}
}
