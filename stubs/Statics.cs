// Stand-in for the Unity engine's static services (Application, PlayerPrefs, Time, Input, Screen,
// QualitySettings, AudioListener) and its maths (Vector2, Vector3, Quaternion, Mathf, Random).
// PlayerPrefs are saved to PlayerPrefs.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {

		public static string loadedLevelName { get; internal set; } = "";

		// The load happens at the end of the frame.
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }

		public static void OpenURL (string url) { Engine.openedURLs.Add(url); }
	}

	public static class PlayerPrefs {

		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt (string key) { return Prefs.TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt (string key, int value) { Prefs[key] = value; }

		/// <summary>
		/// The file is written only here, while Unity also saves PlayerPrefs when the application
		/// quits.
		/// </summary>
		public static void Save () { File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value)); }

		public static void DeleteAll () {
			prefs = new Dictionary<string, int>();
			File.Delete(path);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad => time - levelLoadTime;
		internal static float levelLoadTime;
		/// <summary>
		/// Setting it has no effect here: Time.deltaTime stays what the host passes to
		/// Engine.Frame, while Unity scales deltaTime by timeScale.
		/// </summary>
		public static float timeScale { get; set; } = 1;
	}

	// The host sets the pointer through Engine.SetMouse; only one button is known.
	public static class Input {

		public static Vector3 mousePosition { get; internal set; }
		internal static bool held, heldBefore;

		public static bool GetMouseButton (int button) { return held; }

		public static bool GetMouseButtonDown (int button) { return held && !heldBefore; }
	}

	public static class Screen {
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class QualitySettings {

		static int level;

		public static void SetQualityLevel (int index) { level = index; }

		public static int GetQualityLevel () { return level; }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Degrees, turned about z, then x, then y, as in Unity.
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			Quaternion qx = new Quaternion((float)Math.Sin(x * h), 0, 0, (float)Math.Cos(x * h));
			Quaternion qy = new Quaternion(0, (float)Math.Sin(y * h), 0, (float)Math.Cos(y * h));
			Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(z * h), (float)Math.Cos(z * h));
			return qy * qx * qz;
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static class Mathf {

		public static float Max (float a, float b) { return Math.Max(a, b); }

		public static float Min (float a, float b) { return Math.Min(a, b); }
	}

	public static class Random {

		static readonly System.Random random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so 1 is never returned, unlike Unity, whose value can be 1.0.
		/// </summary>
		public static float value => (float)random.NextDouble();

		/// <summary>
		/// max is never returned for the same reason, unlike Unity, whose float Range includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		// The max is left out, as in Unity.
		public static int Range (int min, int max) { return random.Next(min, max); }
	}
}
