// Stand-in for the Unity engine's host: the part of the engine that runs the scripts. The host (a test or
// the example) builds a scene's objects, then drives it: Frame for time, Click for a tap, SetMouse for the
// pointer, Pause for the app going to the background, Reset for an empty scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		// Every URL that Application.OpenURL would have opened, in order.
		public static List<string> openedURLs = new List<string>();
		// Every object of the scene, for the host to see.
		public static List<GameObject> scene = new List<GameObject>();

		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string levelToLoad;
		static List<string> levels = new List<string>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		public static void Reset () {
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			openedURLs.Clear();
			levelToLoad = null;
			frameCount = 0;
			Time.time = Time.deltaTime = Time.levelLoadTime = 0;
			Application.loadedLevelName = "";
			SetMouse(new Vector3(), false);
			Input.heldBefore = false;
			AndroidPurchases.loaded = false;
		}

		public static void Frame (float deltaTime) {
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (GameObject go in Active()) if (go.activeInHierarchy) go.Wake(true);
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
				if (behaviour.enabledSent && !behaviour.started) {
					behaviour.started = true;
					Deliver(behaviour, "Start", false, null);
				}
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
				if (behaviour.started) Deliver(behaviour, "Update", false, null);
			foreach (Routine routine in routines.ToList())
				if (routines.Contains(routine) && routine.frame < frameCount && Time.time + 1e-4f >= routine.until) Step(routine);
			foreach (GameObject go in Active()) go.animation?.Advance(deltaTime);
			DestroyDue();
			if (levelToLoad != null) LoadLevel();
			Input.heldBefore = Input.held;
		}

		// A tap: OnMouseDown reaches only an active object with an enabled collider.
		public static void Click (GameObject go) {
			if (go.activeInHierarchy && go.collider && go.collider.enabled) go.Send("OnMouseDown", false, null);
		}

		public static void SetMouse (Vector3 position, bool held) {
			Input.mousePosition = position;
			Input.held = held;
		}

		public static void Pause (bool paused) {
			foreach (GameObject go in scene.ToList()) go.Send("OnApplicationPause", true, paused);
		}

		// Calls the method of that name, with the value or without when it takes none; an IEnumerator
		// that it returns runs as a coroutine. False when the script has no such method.
		internal static bool Deliver (MonoBehaviour behaviour, string name, bool hasValue, object value) {
			MethodInfo[] methods = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
			if (methods.Length == 0) return false;
			MethodInfo method = methods.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? methods[0];
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				StartCoroutine(behaviour, routine);
			return true;
		}

		// Runs at once up to its first yield, as Unity does.
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		internal static void StopCoroutines (MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		static void Step (Routine routine) {
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			routine.frame = frameCount;
			routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		static List<GameObject> Active () { return scene.Where(g => g.activeInHierarchy).ToList(); }

		// Each script is taken only while its object is still in the scene and active, since an earlier
		// one may have hidden or removed it.
		static IEnumerable<MonoBehaviour> ActiveBehaviours () {
			foreach (GameObject go in Active())
				foreach (MonoBehaviour behaviour in go.Behaviours())
					if (go.activeInHierarchy && !go.destroyed) yield return behaviour;
		}

		static void DestroyDue () {
			List<KeyValuePair<Object, float>> due;
			while ((due = destroys.Where(d => d.Value <= Time.time + 1e-4f).ToList()).Count > 0) {
				destroys.RemoveAll(due.Contains);
				foreach (KeyValuePair<Object, float> d in due) Remove(d.Key);
			}
		}

		static void Remove (Object obj) {
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform) Remove(child.gameObject);
				scene.Remove(go);
				go.transform.parent = null;
				foreach (MonoBehaviour behaviour in go.Behaviours()) Removed(behaviour);
			}
			else if (obj is Component component) {
				component.gameObject.components.Remove(component);
				if (component is MonoBehaviour behaviour) Removed(behaviour);
			}
		}

		static void Removed (MonoBehaviour behaviour) {
			StopCoroutines(behaviour);
			Deliver(behaviour, "OnDestroy", false, null);
		}

		// Every root object not kept by DontDestroyOnLoad goes, with its children; the kept ones hear
		// OnLevelWasLoaded.
		static void LoadLevel () {
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in scene.ToList())
				if (go.transform.parent == null && !go.kept) Remove(go);
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			if (!levels.Contains(name)) levels.Add(name);
			foreach (GameObject go in scene.ToList()) go.Send("OnLevelWasLoaded", true, levels.IndexOf(name));
		}
	}
}
