// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform, MonoBehaviour):
// only the state that the game's scripts read and write. Nothing here is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Unity's Object overloads == and != so that a destroyed object equals null. Here == compares
	/// only references, so only the bool conversion sees destruction.
	/// </summary>
	public class Object {

		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects, as in Unity.
		public static implicit operator bool (Object obj) => (object)obj != null && !obj.destroyed;

		public static void Destroy (Object obj) { Destroy(obj, 0); }

		public static void Destroy (Object obj, float t) {
			if (obj) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Only a GameObject is accepted: a component passed here throws an InvalidCastException,
		/// while Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }

		/// <summary>
		/// Only GameObjects are cloned here, while Unity's Instantiate also clones a component
		/// together with its object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return ((GameObject)original).Copy(position, rotation);
		}
	}

	public sealed class GameObject : Object {

		public string tag;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T AddComponent<T> () where T : Component, new() { return (T)Add(new T()); }

		// The class is found by its name among the loaded assemblies' classes, as Unity finds a script.
		public Component AddComponent (string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className))
				.FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
			if (type == null) {
				Console.Error.WriteLine("AddComponent asking for invalid class name '" + className + "'");
				return null;
			}
			return Add((Component)Activator.CreateInstance(type));
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage (string methodName) { SendMessage(methodName, false, null); }

		public void SendMessage (string methodName, object value) { SendMessage(methodName, true, value); }

		void SendMessage (string methodName, bool hasValue, object value) {
			if (!Send(methodName, hasValue, value)) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			List<GameObject> tree = Tree();
			bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != before[i]) tree[i].Wake(value);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that is not defined gives an empty array in this stub, while Unity throws.
			return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal List<MonoBehaviour> Behaviours () { return components.OfType<MonoBehaviour>().ToList(); }

		internal List<GameObject> Tree () {
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in transform) tree.AddRange(child.gameObject.Tree());
			return tree;
		}

		// Calls the method of that name on every script of the object; false when none has it.
		internal bool Send (string methodName, bool hasValue, object value) {
			bool received = false;
			foreach (MonoBehaviour behaviour in Behaviours()) received |= Engine.Deliver(behaviour, methodName, hasValue, value);
			return received;
		}

		// OnEnable once the object is active, OnDisable (and its coroutines stopped) once it is not.
		internal void Wake (bool active) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.enabledSent == active) continue;
				behaviour.enabledSent = active;
				Engine.Deliver(behaviour, active ? "OnEnable" : "OnDisable", false, null);
				if (!active) Engine.StopCoroutines(behaviour);
			}
		}

		internal GameObject Copy (Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				if (!(component is Transform)) copy.Add(component.Copy());
			foreach (Transform child in transform)
				child.gameObject.Copy(child.position - transform.position + position, child.rotation).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component, IEnumerable {

		/// <summary>
		/// Position is stored per object: moving a parent doesn't move its children, unlike Unity,
		/// where a child's world position follows its parent.
		/// </summary>
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localEulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
	}

	public class MonoBehaviour : Component {

		internal bool enabledSent, started;

		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.enabledSent = copy.started = false;
			return copy;
		}
	}
}
