// Stand-in for the Unity engine's player loop and services (Time, Input, Screen, PlayerPrefs,
// Resources, Application, WaitForSeconds): Host runs the frames, coroutines, Invoke and the plain
// box physics, and loads the scenes that the host program registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public string method;
			public float wakeAt;
			public int frame;
			public bool stopped;
		}

		public const float FrameTime = 0.02f;
		public static Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab> ();
		public static string level, nextLevel;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> (), invokes = new List<Routine> ();
		internal static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Vector3 holdSpot;
		static bool holding;

		// Every object of the scene goes; statics stay, as in Unity.
		public static void LoadLevel (string name) {
			objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			touching.Clear ();
			level = name;
			levels[name] ();
		}

		internal static void Run (MonoBehaviour owner, IEnumerator it) {
			Routine r = new Routine { owner = owner, it = it };
			if (Step (r)) routines.Add (r);
		}

		// Runs a coroutine up to its next yield and notes when it goes on.
		static bool Step (Routine r) {
			if (!r.it.MoveNext ()) return false;
			WaitForSeconds wait = r.it.Current as WaitForSeconds;
			r.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			return true;
		}

		static bool Due (Routine r) { return !r.stopped && frame > r.frame && Time.time >= r.wakeAt; }

		static List<MonoBehaviour> Scripts (bool running) {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && ((MonoBehaviour)c).started == running) found.Add ((MonoBehaviour)c);
			return found;
		}

		static void Send (List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour s in scripts)
				if (s.enabled && s.started && s.gameObject.activeInHierarchy) s.Call (message, null);
		}

		public static void Frame () {
			frame++;
			// Each frame advances the clock by exactly 0.02 s times timeScale, unlike Unity, where
			// deltaTime follows the real frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour s in Scripts (false)) {
				s.started = true;
				s.Call ("Start", null);
			}
			List<MonoBehaviour> scripts = Scripts (true);
			// FixedUpdate runs exactly once per frame, just before physics, unlike Unity, which
			// may run it zero or several times in a frame.
			Send (scripts, "FixedUpdate");
			Physics ();
			Send (scripts, "Update");
			foreach (Routine r in routines.ToArray ())
				if (Due (r) && !Step (r)) r.stopped = true;
			routines.RemoveAll (r => r.stopped);
			foreach (Routine r in invokes.ToArray ())
				if (Due (r)) {
					invokes.Remove (r);
					r.owner.Call (r.method, null);
				}
			Send (Scripts (true), "OnGUI");
			Input.down = false;
			if (nextLevel != null) {
				string name = nextLevel;
				nextLevel = null;
				LoadLevel (name);
			}
		}

		// Bodies move by their velocity; boxes that start to overlap send trigger or collision messages.
		static void Physics () {
			List<BoxCollider> boxes = new List<BoxCollider> ();
			foreach (GameObject g in objects.ToArray ()) {
				if (!g.activeInHierarchy) continue;
				Rigidbody body = g.rigidbody;
				// Bodies move straight by their velocity and pass through each other. Overlaps
				// only send enter messages, with no push-apart and no stay or exit calls, unlike
				// Unity's physics, which does all of these.
				if (body != null && (body.constraints & RigidbodyConstraints.FreezePosition) != RigidbodyConstraints.FreezePosition)
					g.transform.position += body.velocity * Time.deltaTime;
				boxes.AddRange (g.GetComponents<BoxCollider> ());
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (Overlap (boxes[i], boxes[j])) now.Add ((boxes[i], boxes[j]));
			foreach ((Collider a, Collider b) in now) {
				if (touching.Contains ((a, b))) continue;
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.SendMessage ("OnTriggerEnter", b);
					b.gameObject.SendMessage ("OnTriggerEnter", a);
				} else {
					a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
					b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			touching = now;
		}

		static bool Overlap (BoxCollider a, BoxCollider b) {
			Vector3 gap = a.transform.position - b.transform.position;
			return Math.Abs (gap.x) * 2 < a.size.x + b.size.x && Math.Abs (gap.y) * 2 < a.size.y + b.size.y && Math.Abs (gap.z) * 2 < a.size.z + b.size.z;
		}

		public static void Wait (float seconds) {
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--) Frame ();
		}

		// A one-frame press at a spot; a hold goes on after it.
		public static void Tap (Vector3 spot) {
			Input.mousePosition = spot;
			Input.down = Input.held = true;
			Frame ();
			Input.mousePosition = holdSpot;
			Input.held = holding;
		}

		public static void Hold (Vector3 spot) {
			holdSpot = spot;
			holding = true;
			Tap (spot);
		}

		public static void Release () {
			holding = Input.held = false;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input {
		internal static bool down, held;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever read as pressed here; in Unity, buttons 1 and 2 report the right
		/// and middle mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1280 x 720, unlike Unity, where Screen reports the real window
		/// size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Resources {
		/// <summary>
		/// An unregistered path throws KeyNotFoundException here, whereas Unity's Resources.Load
		/// returns null.
		/// </summary>
		public static Object Load (string path) { return Host.prefabs[path]; }
	}

	public static class Application {
		// The scene changes at the end of the frame.
		public static void LoadLevel (string name) { Host.nextLevel = name; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Kept in memory; Save writes a plain key/value file that the next start reads back.
	public static class PlayerPrefs {
		public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "police-chase", "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path)) {
							string[] part = line.Split ('\t');
							values[part[1]] = part[0] == "int" ? int.Parse (part[2]) : part[2];
						}
				}
				return values;
			}
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { object v; return Values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString (string key) { object v; return Values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void SetString (string key, string value) { Values[key] = value; }

		public static void Save () {
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> v in Values) lines.Add ((v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value);
			File.WriteAllLines (path, lines);
		}

		// Forgets what is in memory, so that the file is read again.
		public static void Reload () { values = null; }
	}
}
