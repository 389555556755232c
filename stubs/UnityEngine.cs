// Stand-in for the Unity engine (UnityEngine), which can't be had here. It holds only the members that the
// game and its start program use, and keeps the engine behaviour that the game relies on: the frame order,
// Awake and Start, coroutines, Find, PlayerPrefs in a file, and printed sound, log, URL and quit lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return o != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		bool awoken;
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Resume (routine);
		}

		internal void Wake () {
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
		}

		// The engine finds Awake, Start, Update and OnDisable by name, private or public.
		internal void Call (string method) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> roots = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			roots.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A behaviour shown for the first time gets its Awake here.
		public void SetActive (bool value) {
			activeSelf = value;
			foreach (var b in GetComponentsInChildren<MonoBehaviour> ())
				if (b.gameObject.activeInHierarchy)
					b.Wake ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return Tree ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		IEnumerable<GameObject> Tree () {
			return new [] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));
		}

		// Every object of the scene, in hierarchy order.
		internal static List<GameObject> All () {
			return roots.SelectMany (r => r.Tree ()).ToList ();
		}

		internal static List<MonoBehaviour> Behaviours () {
			return All ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		public static GameObject Find (string name) {
			return All ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public void SetParent (Transform p) {
			GameObject.roots.Remove (gameObject);
			parent = p;
			p.children.Add (this);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 right = new Vector3 (1, 0, 0);
		public static readonly Vector3 left = new Vector3 (-1, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}
	}

	/// <summary>
	/// The frames: Start once for each behaviour on an active object, Update for those, then the coroutines
	/// whose wait has run out; a scene load takes effect at the end of the frame.
	/// </summary>
	public static class PlayerLoop {
		static double now;
		internal static List<(IEnumerator routine, double at)> waiting = new List<(IEnumerator, double)> ();

		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				var wait = routine.Current as WaitForSeconds;
				waiting.Add ((routine, now + (wait == null ? 0 : wait.seconds)));
			}
		}

		public static void Frame () {
			now += Time.deltaTime;
			foreach (var b in GameObject.Behaviours ()) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (var b in GameObject.Behaviours ())
				if (b.started && b.gameObject.activeInHierarchy)
					b.Call ("Update");
			foreach (var w in waiting.ToArray ())
				if (w.at <= now + 1e-6 && waiting.Remove (w))
					Resume (w.routine);
			SceneManager.EndFrame ();
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static readonly float deltaTime = 0.02f;
	}

	public enum KeyCode { Escape }

	public static class Input {
		// There is no keyboard here.
		public static bool GetKey (KeyCode key) {
			return false;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static bool quit;

		public static void Quit () {
			quit = true;
			Console.WriteLine ("quit");
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}

	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		// What the player reads at its start.
		public static void Load (string path) {
			file = path;
			ints.Clear ();
			if (File.Exists (path)) {
				foreach (var line in File.ReadAllLines (path)) {
					var pair = line.Split ('=');
					ints [pair [0]] = int.Parse (pair [1]);
				}
			}
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return ints [key];
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, ints.Select (p => p.Key + "=" + p.Value));
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// There is no sound device: a sound is printed with the volume it plays at.
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("sound " + clip.name + " at volume " + AudioListener.volume);
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out var value) && value;
		}
	}
}
