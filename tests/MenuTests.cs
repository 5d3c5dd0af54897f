/*
 * Tests the main menu buttons. Screen buttons play camera clips forward and back buttons reverse
 * them, and tabs rotate the menu while clicks are blocked. Help items turn pages and swap
 * pictures, chapter arrows page through the chapters, and premium chapters show a shop prompt.
 * Several tests check that clicks made while a clip is still playing are ignored, and they count
 * the sounds to prove it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene {

	/// <summary>
	/// Wires a menu button's mainCamera and levelsAnchor. A type that lacks either field simply
	/// skips it, so a null levels object is accepted.
	/// </summary>
	static GameObject Button (Type type, GameObject camera, GameObject levels) {
		return Button(type, ("mainCamera", camera), ("levelsAnchor", levels)).gameObject;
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

		// Open starts the clip at 0 with speed 1. A back click while it plays changes nothing.
		// After 8 frames the one-second clip rests at its end.
		Engine.Click(open);
		Assert.True(animation.isPlaying);
		Assert.Equal((0f, 1f), (state.time, state.speed));
		Engine.Click(close);
		Assert.Equal(1f, state.speed);
		Run(1);
		Assert.Equal(1f, state.time);

		// Back now plays the clip in reverse from 1, and a second later it stops at 0. Only the
		// two accepted clicks made a swoosh.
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

		// Play shows the levels grid. Back hides it, and so does go-to-shop, which also starts a
		// camera clip.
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

	[Theory]
	[InlineData(typeof(helpScript), "helpTab")]
	[InlineData(typeof(optionsScript), "optionsTab")]
	public void ATabTapRotatesTheMenuAndBlocksClicksUntilTheTurnEnds (Type type, string tabField) {
		GameObject background = new GameObject("menuBackground"), tab = new GameObject("tab"), blocker = new GameObject("disableClicks");
		Clips(background, "menuRotate");
		tab.SetActive(false);
		blocker.SetActive(false);
		GameObject button = Button(type, ("menuBackground", background), (tabField, tab), ("disableClicksAnchor", blocker)).gameObject;
		Run(0);

		// The tab, the blocker and the rotation all start on the click. The blocker outlasts the
		// one-second clip: it is still up after 7 frames and gone after 9.
		Engine.Click(button);
		Assert.True(tab.activeSelf && blocker.activeSelf && background.animation.isPlaying);
		Run(0.875f);
		Assert.True(blocker.activeSelf);
		Run(0.25f);
		Assert.False(blocker.activeSelf);
	}

	[Fact]
	public void AHelpItemTurnsThePageAndSwapsTheContentHalfWay () {
		GameObject camera = new GameObject("camera"), page = new GameObject("helpAnchor"), list = new GameObject("menuItems");
		Animation cameraClips = Clips(camera, "menuCameraHelp"), pageClips = Clips(page, "helpNextAnimation");
		AudioSource clicks = SoundPlayer("menuSoundPlayer");
		helpPictureAnchorScript pictures = Make<helpPictureAnchorScript>("pictureAnchor");
		pictures.pictures = new[] { new Texture(), new Texture() };
		pictures.picture = Make<MeshRenderer>("picture").gameObject;
		pictures.picture.renderer.material = new Material();
		pictures.gameObject.SetActive(false);
		// All items share the camera, page, pictures and list. The test uses the item with index
		// -1 as its back button.
		helpItemScript Item (int index) {
			helpItemScript item = Button<helpItemScript>("item" + index);
			(item.mainCamera, item.helpAnchor, item.pictureAnchor, item.menuItemsAnchor, item.pictureIndex) = (camera, page, pictures.gameObject, list, index);
			return item;
		}
		GameObject second = Item(1).gameObject, back = Item(-1).gameObject;
		Run(0);

		// The camera clip is still playing, so the first click on the second item is ignored. Once
		// the clip ends a second later, the next click starts the page turn.
		cameraClips.Play("menuCameraHelp");
		Engine.Click(second);
		Assert.False(pageClips.isPlaying);
		Run(1);
		Engine.Click(second);
		Assert.Equal(0f, pageClips["helpNextAnimation"].time);
		// A back click during the turn is ignored. The list is still up after 3 frames and gone
		// after 5, by which point the picture has switched to texture 1, partway through the turn.
		Engine.Click(back);
		Run(0.375f);
		Assert.True(list.activeSelf);
		Run(0.25f);
		Assert.False(list.activeSelf);
		Assert.Same(pictures.pictures[1], pictures.picture.renderer.material.mainTexture);

		Run(0.5f);
		// Once the turn is over, back brings the list back and hides the pictures. Only the two
		// accepted clicks made a sound.
		Engine.Click(back);
		Run(1);
		Assert.True(list.activeSelf);
		Assert.False(pictures.gameObject.activeSelf);
		Assert.Equal(2, clicks.oneShots.Count);
	}

	[Fact]
	public void ChapterArrowsPageWithinTheChaptersAndHideAtEitherEnd () {
		// The test starts on the middle of three chapters.
		PlayerPrefs.SetInt("currentChapter", 1);
		SoundPlayer("menuSoundPlayer");
		GameObject[] chapters = { new GameObject("chapter0"), new GameObject("chapter1"), new GameObject("chapter2") };
		foreach (GameObject chapter in chapters) chapter.SetActive(false);
		T Arrow<T> (string name) where T : Component, new() {
			T arrow = Button<T>(name);
			arrow.gameObject.AddComponent<MeshRenderer>();
			Make<MeshRenderer>(name + "Label").transform.parent = arrow.transform;
			return arrow;
		}
		paginatorFwdLevelsMenuScript forward = Arrow<paginatorFwdLevelsMenuScript>("forward");
		paginatorBackLevelsMenuScript back = Arrow<paginatorBackLevelsMenuScript>("back");
		(forward.other, forward.chaptersArray, back.other, back.chaptersArray) = (back.gameObject, chapters, forward.gameObject, chapters);
		// An arrow counts as shown when both its renderer and its collider are on. Every child
		// label must match the arrow's renderer.
		bool Shown (Component arrow) {
			foreach (Transform label in arrow.transform) Assert.Equal(arrow.renderer.enabled, label.renderer.enabled);
			return arrow.renderer.enabled && arrow.collider.enabled;
		}
		int Page () { return Array.FindIndex(chapters, c => c.activeSelf); }
		Run(0);
		Assert.Equal((1, true, true), (Page(), Shown(forward), Shown(back)));

		Engine.Click(forward.gameObject);
		// Forward moves to the last chapter, saves it and hides itself. A further forward click
		// changes nothing.
		Assert.Equal((2, 2, false), (Page(), PlayerPrefs.GetInt("currentChapter"), Shown(forward)));
		Engine.Click(forward.gameObject);
		Assert.Equal(2, Page());
		Engine.Click(back.gameObject);
		Assert.Equal((1, true), (Page(), Shown(forward)));
		Engine.Click(back.gameObject);
		// Back reaches chapter 0 the same way: it saves the chapter and hides itself, and the
		// extra click is ignored.
		Assert.Equal((0, 0, false), (Page(), PlayerPrefs.GetInt("currentChapter"), Shown(back)));
		Engine.Click(back.gameObject);
		Assert.Equal(0, Page());
		Assert.Single(chapters, c => c.activeSelf);
	}

	[Fact]
	public void APremiumChapterShowsTheShopPromptUntilPremiumIsOwned () {
		premiumChapterScript chapter = Make<premiumChapterScript>("chapter4");
		GameObject level = new GameObject("level_4_1");
		level.transform.parent = chapter.transform;
		chapter.goToshop = new GameObject("goToShop");
		chapter.gameObject.SetActive(false);

		// Without premium, enabling the chapter hides its level and shows the shop prompt, and
		// disabling it hides the prompt. With premium, the level shows and the prompt stays
		// hidden.
		chapter.gameObject.SetActive(true);
		Assert.Equal((false, true), (level.activeSelf, chapter.goToshop.activeSelf));
		chapter.gameObject.SetActive(false);
		Assert.False(chapter.goToshop.activeSelf);

		PlayerPrefs.SetInt("premium", 1);
		chapter.gameObject.SetActive(true);
		Assert.Equal((true, false), (level.activeSelf, chapter.goToshop.activeSelf));
	}
}
