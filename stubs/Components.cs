// Stand-in for the Unity engine's components and assets that the game's scripts use: plain state, with
// no rendering, physics or sound output. Animation states advance with the host's frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {

		public string name;
		public float length { get; internal set; }
		public float speed = 1;
		public float time;
		public int layer;
		internal bool playing;

		public float normalizedTime {
			get => time / length;
			set => time = value * length;
		}

		public static implicit operator bool (AnimationState state) => (object)state != null;

		internal AnimationState Clone () { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Component {

		List<AnimationState> states = new List<AnimationState>();

		// Null for a clip that this animation doesn't hold.
		public AnimationState this[string name] => states.Find(s => s.name == name);

		public bool isPlaying => states.Exists(s => s.playing);

		public void AddClip (AnimationClip clip, string newName) {
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		// Plays the state from its time at its speed, stopping the others of its layer.
		public void Play (string animation) {
			AnimationState state = this[animation];
			if (state == null) return;
			foreach (AnimationState s in states) if (s.layer == state.layer) s.playing = false;
			state.playing = true;
		}

		internal void Advance (float deltaTime) {
			foreach (AnimationState s in states.Where(s => s.playing)) {
				s.time += deltaTime * s.speed;
				if (s.speed >= 0 && s.time >= s.length) s.time = s.length;
				else if (s.speed < 0 && s.time <= 0) s.time = 0;
				else continue;
				s.playing = false;
			}
		}

		internal override Component Copy () {
			Animation copy = (Animation)base.Copy();
			copy.states = states.Select(s => s.Clone()).ToList();
			return copy;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		// The clips that PlayOneShot has played, for the host to see.
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) { oneShots.Add(clip); }
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {

		public bool enabled = true;
		public Material[] materials = new Material[1];

		public Material material {
			get => materials[0];
			set => materials[0] = value;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class Mesh : Object {

		public Vector3[] vertices;
		public Vector3[] normals;
		public Vector2[] uv;
		List<int[]> submeshes = new List<int[]>();

		public int subMeshCount => submeshes.Count;

		public int[] triangles {
			get => submeshes.SelectMany(t => t).ToArray();
			set => submeshes = new List<int[]> { value };
		}

		public int[] GetTriangles (int submesh) { return submeshes[submesh]; }

		public void SetTriangles (int[] triangles, int submesh) {
			while (submeshes.Count <= submesh) submeshes.Add(new int[0]);
			submeshes[submesh] = triangles;
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
	}

	// Forces are only summed up: nothing moves.
	public class Rigidbody : Component {

		public float explosionForce;
		public Vector3 torque;

		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius) {
			this.explosionForce += explosionForce;
		}

		public void AddTorque (float x, float y, float z) { torque = torque + new Vector3(x, y, z); }
	}

	public class Camera : Component {

		public float nearClipPlane = 0.3f;

		// Plain: a screen point is taken as an offset from the camera's position, pixels as units.
		public Vector3 ScreenToWorldPoint (Vector3 position) { return transform.position + position; }
	}

	public class GUITexture : Component {
		public bool enabled = true;
	}

	public class GUIText : Component {
		public string text;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
