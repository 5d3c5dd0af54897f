using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the few objects that a scene would hold, on an empty scene and a fresh install.
public abstract class Scene {

	protected Scene () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
	}

	protected static T Make<T> (string name, string tag = null) where T : Component, new() {
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	// A script on an object that can be tapped.
	protected static T Button<T> (string name) where T : Component, new() {
		T script = Make<T>(name);
		script.gameObject.AddComponent<BoxCollider>();
		return script;
	}

	// The same, for a script named by its type, with the fields that it has among those given.
	protected static Component Button (Type type, params (string field, object value)[] fields) {
		Component script = Make<BoxCollider>(type.Name).gameObject.AddComponent(type.Name);
		foreach (var (field, value) in fields) type.GetField(field)?.SetValue(script, value);
		return script;
	}

	protected static Animation Clips (GameObject go, params string[] names) {
		Animation animation = go.AddComponent<Animation>();
		foreach (string name in names) animation.AddClip(new AnimationClip { length = 1 }, name);
		return animation;
	}

	protected static AudioSource SoundPlayer (string tag) {
		menuSoundPlayerScript player = Make<menuSoundPlayerScript>(tag, tag);
		player.swoosh = new AudioClip { name = "swoosh" };
		player.click = new AudioClip { name = "click" };
		return player.gameObject.AddComponent<AudioSource>();
	}

	protected static musicPlayerScript MusicPlayer () {
		musicPlayerScript player = Make<musicPlayerScript>("music", "musicPlayer");
		player.tracks = new[] { new AudioClip { name = "track0" }, new AudioClip { name = "track1" } };
		player.gameObject.AddComponent<AudioSource>();
		return player;
	}

	// Frames of an eighth of a second.
	protected static void Run (float seconds) {
		for (int i = 0; i < Math.Max(1, seconds * 8); i++) Engine.Frame(0.125f);
	}
}
