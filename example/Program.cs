// The start: plays the engine's part for the main menu. It builds the menu scene's objects from the real
// scripts, then does what a player does at a first launch and prints what the game shows after each step.
using System;
using System.Linq;
using UnityEngine;

// The GameObject constructor adds each new object to Engine.scene, so it takes part in the next
// Frame without further registration.
static T Make<T> (string name, string tag = null) where T : Component, new() {
	return new GameObject(name) { tag = tag }.AddComponent<T>();
}

// A BoxCollider is added because Engine.Click delivers OnMouseDown only to an active object with
// an enabled collider. Giving a parent makes the object's activity follow that parent's.
static T Tappable<T> (string name, Transform parent = null) where T : Component, new() {
	T script = Make<T>(name);
	script.gameObject.AddComponent<BoxCollider>();
	script.transform.parent = parent;
	return script;
}

// An Animation already on the object is reused, so a second call adds its clips beside the earlier
// ones. Each name gets its own state of the given length in seconds.
static void Clips (GameObject go, float length, params string[] names) {
	Animation animation = go.animation ?? go.AddComponent<Animation>();
	foreach (string name in names) animation.AddClip(new AnimationClip { length = length }, name);
}

// Frames are 0.1 s each, ten per second: Run(9) runs 90 frames and Run(2.5f) runs 25.
static void Run (float seconds) {
	for (int i = 0; i < seconds * 10; i++) Engine.Frame(0.1f);
}

static TextMesh Text (string name, Transform parent) {
	TextMesh text = Make<TextMesh>(name);
	text.gameObject.AddComponent<MeshRenderer>();
	text.transform.parent = parent;
	return text;
}

// The load takes effect only at the end of a frame and removes every root object not kept. It
// therefore runs before the menu's objects exist.
Application.LoadLevel("mainMenu");
Run(0.1f);

Make<globalOptionsScript>("globalOptions");
// The tag matters: musicPlayerScript.Start destroys its object when more than one active object
// carries it.
musicPlayerScript music = Make<musicPlayerScript>("musicPlayer", "musicPlayer");
music.tracks = new[] { "menu theme", "menu loop", "level theme" }.Select(n => new AudioClip { name = n }).ToArray();
music.gameObject.AddComponent<AudioSource>();
AudioSource menuSounds = null;
// Both sound players get the same clips. menuSounds keeps the first one's source, whose one-shot
// clips are printed after the play tap.
foreach (string tag in new[] { "menuSoundPlayer", "genericSoundPlayer" }) {
	menuSoundPlayerScript player = Make<menuSoundPlayerScript>(tag, tag);
	player.swoosh = new AudioClip { name = "swoosh" };
	player.click = new AudioClip { name = "click" };
	AudioSource source = player.gameObject.AddComponent<AudioSource>();
	menuSounds ??= source;
}
Make<loadingScript>("loading", "loading");
Make<inappAnchorScript>("inappAnchor", "inappAnchor");

mainCameraMenuScript camera = Make<mainCameraMenuScript>("Main Camera", "MainCamera");
Clips(camera.gameObject, 3, "menuCameraAnimation1");
Clips(camera.gameObject, 1, "menuCameraLevels");
camera.introPosition = new GameObject("introPosition").transform;
camera.introPosition.position = new Vector3(0, 30, -60);
camera.defaultPosition = new GameObject("defaultPosition").transform;
camera.defaultPosition.position = new Vector3(0, 8, -20);
Animation cameraAnimation = camera.animation;

// Both level cubes hang under this anchor. Hiding it below makes them inactive in the hierarchy,
// so taps don't reach them until the anchor is shown again.
GameObject levels = new GameObject("levelsAnchor");
playMenuScript play = Tappable<playMenuScript>("playButton");
play.mainCamera = camera.gameObject;
play.levelsAnchor = levels;
loadCinematicMenuScript cinematic = Tappable<loadCinematicMenuScript>("intro_cinematic", levels.transform);
cinematic.mainCamera = camera.gameObject;
loadLevelMenuScript level = Tappable<loadLevelMenuScript>("level_1_1", levels.transform);
level.mainCamera = camera.gameObject;
level.textMaterial = new Material { name = "dimmed" };
level.text = Text("level_1_1 text", level.transform);
level.percentage = Text("level_1_1 percentage", level.transform);
level.percentage.gameObject.SetActive(false);
foreach (GameObject cube in new[] { cinematic.gameObject, level.gameObject }) Clips(cube, 2, "menuLevelAnimation", "levelCubeBump");
levels.SetActive(false);

TextMesh coins = Make<TextMesh>("coinIndicator");
coins.gameObject.AddComponent<coinIndicatorScript>();
GameObject plusCoin = Make<plusCoinScript>("fbPlusCoin").gameObject;
fbScript facebook = Tappable<fbScript>("facebookButton");
facebook.coinIndicator = coins.gameObject;
facebook.plusCoin = plusCoin;

// This one frame sends OnEnable, then Start, then Update to every script built above.
// coinIndicatorScript's Start writes the saved credits into the coin text read here.
Run(0.1f);
Console.WriteLine($"Started in {Application.loadedLevelName}: camera at {camera.transform.position}, music '{music.audio.clip.name}' " +
	$"{(music.audio.isPlaying ? "playing" : "off")}, credits {coins.text}, purchases loaded {AndroidPurchases.loaded}, premium {PlayerPrefs.GetInt("premium")}");

// 90 frames make 9 s, but Animation.Advance stops a state at its length, so the 3 s intro clip
// prints at most 3.0.
Run(9);
Console.WriteLine($"Intro over: camera clip menuCameraAnimation1 ran to {cameraAnimation["menuCameraAnimation1"].time:F1} s of 3");

Engine.Click(play.gameObject);
Run(1);
Console.WriteLine($"Tapped play: camera clip menuCameraLevels ran to {cameraAnimation["menuCameraLevels"].time:F1} s, " +
	$"levels grid {(levels.activeSelf ? "shown" : "hidden")}, sounds: {string.Join(", ", menuSounds.oneShots.Select(c => c.name))}");

Engine.Click(level.gameObject);
Run(0.5f);
// The text's renderer starts with an empty material slot. "lit" is printed unless a script has put
// a material there, such as textMaterial, named "dimmed".
Console.WriteLine($"Tapped level_1_1: its text is {level.text.renderer.material?.name ?? "lit"}, still in {Application.loadedLevelName}");

Engine.Click(facebook.gameObject);
Run(2.5f);
// plusCoin tests false once a Destroy has been carried out at a frame's end, because Object's bool
// conversion treats destroyed objects as false.
Console.WriteLine($"Tapped Facebook: opened {string.Join(", ", Engine.openedURLs)}; credits {coins.text}, plus-coin {(plusCoin ? "shown" : "gone")}");

// Printing between two single frames shows the level after each, since a LoadLevel call is carried
// out only at its frame's end. A kept loadingScript answers the arrival in "loadingscreen" by
// asking for its stored level.
Engine.Click(cinematic.gameObject);
Run(0.1f);
Console.Write($"Tapped intro_cinematic: {Application.loadedLevelName}, then ");
Run(0.1f);
Console.WriteLine($"{Application.loadedLevelName} loaded, music '{music.audio.clip.name}' {(music.audio.isPlaying ? "playing" : "off")}");
