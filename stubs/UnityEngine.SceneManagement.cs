// Stand-in for Unity's scene management (UnityEngine.SceneManagement). The scenes are the start program's
// methods that build their objects; a load takes effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static Scene active;
		static string next;

		public static Scene GetActiveScene () {
			return active;
		}

		public static void LoadScene (string sceneName) {
			next = sceneName;
		}

		internal static void EndFrame () {
			if (next != null)
				Load (next);
		}

		// The old scene's behaviours get OnDisable, its objects and coroutines are gone, the new one is built
		// and its Awakes run.
		public static void Load (string sceneName) {
			foreach (var b in GameObject.Behaviours ())
				b.Call ("OnDisable");
			GameObject.roots.Clear ();
			PlayerLoop.waiting.Clear ();
			next = null;
			active.name = sceneName;
			scenes [sceneName] ();
			foreach (var b in GameObject.Behaviours ())
				b.Wake ();
		}
	}
}
