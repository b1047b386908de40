// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): the scene's objects, their scripts and the messages sent to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Tests only for a null reference; Unity's operator also gives false for an object that has
	/// been destroyed.
	/// </summary>
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }

		/// <summary>
		/// Only a Prefab can be copied here, by calling its build; Unity's Instantiate clones any
		/// object.
		/// </summary>
		public static Object Instantiate (Object original) { return ((Prefab)original).build (); }

		// Takes a component off its object; the iTween stand-in drops finished tweens with it.
		public static void Destroy (Object o) {
			// Accepts only components and removes one at once; Unity also destroys whole
			// GameObjects and delays the removal until after the current Update loop.
			Component c = (Component)o;
			c.gameObject.components.Remove (c);
			if (c is Behaviour) ((Behaviour)c).enabled = false;
		}
	}

	/// <summary>What Resources.Load hands out: Instantiate builds a fresh copy from it.</summary>
	public class Prefab : Object {
		public Func<GameObject> build;
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true, awoken;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (awoken && activeInHierarchy) c.Call ("Awake", null);
			else Wake ();
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponents<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (Component c in components) if (c is T) found.Add ((T)c);
			return found.ToArray ();
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was) Wake ();
			if (was && !activeInHierarchy) Host.routines.ForEach (r => r.stopped |= !r.owner.gameObject.activeInHierarchy);
		}

		// Awake runs once, when the object is first active in the scene, even for disabled scripts.
		void Wake () {
			if (!activeInHierarchy) return;
			if (!awoken) {
				awoken = true;
				foreach (Component c in components.ToArray ()) c.Call ("Awake", null);
			}
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Wake ();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ()) c.Call (methodName, value);
		}

		public static GameObject Find (string name) {
			return Host.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		// Calls a script's method by name, private ones too, as the engine's messages do.
		internal object Call (string methodName, object value) {
			string key = GetType ().FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null) return null;
			return method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Returns nothing; Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Host.Run (this, routine); }

		public void StartCoroutine (string methodName) { Host.Run (this, (IEnumerator)Call (methodName, null)); }

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Routine { owner = this, method = methodName, wakeAt = Time.time + time, frame = Host.frame });
		}

		/// <summary>
		/// Writes straight to the console, whereas Unity's print logs through Debug.Log.
		/// </summary>
		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component {
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain field: setting it turns no children, unlike Unity, where a parent's rotation
		/// turns its children.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Moving an object moves its children with it.
		public Vector3 position {
			get { return place; }
			set {
				Vector3 moved = value - place;
				place = value;
				foreach (Transform child in children) child.position += moved;
			}
		}

		public Transform parent {
			get { return up; }
			set {
				if (up != null) up.children.Remove (this);
				up = value;
				if (up != null) up.children.Add (this);
			}
		}

		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}
}
