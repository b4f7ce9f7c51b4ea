// Stands in for the Unity engine: input, time, settings, cursor, application and scene loading.
// The host sets each frame's keys and axes; the engine's frame loop (Engine.cs) reads the rest.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, LeftBracket = 91, RightBracket = 93, E = 101, F = 102, LeftShift = 304, Mouse0 = 323 }

	public static class Input {
		static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static Dictionary<string, float> axes = new Dictionary<string, float> ();

		/// <summary>
		/// The host's part: these keys go down in the next frame and are held until the next call;
		/// the axes ("Horizontal", "Vertical", "Mouse Y") keep their values as long.
		/// </summary>
		public static void Set (IEnumerable<KeyCode> held, Dictionary<string, float> axisValues) {
			keys = new HashSet<KeyCode> (held);
			down = new HashSet<KeyCode> (held);
			axes = axisValues;
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return GetKeyDown (KeyCode.Mouse0 + button);
		}

		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	public static class Time {
		/// <summary>
		/// One frame and one fixed step are both 0.02 s.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static int GetInt (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int) value : 0;
		}

		public static float GetFloat (string key) {
			object value;
			return prefs.TryGetValue (key, out value) && value is float ? (float) value : 0f;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static void SetFloat (string key, float value) {
			prefs [key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor {
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public static class Application {
		public static bool quitting;

		public static void Quit () {
			quitting = true;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>
		/// The build index asked for, or -1; the engine loads it at the end of the frame.
		/// </summary>
		public static int loading = -1;

		public static void LoadScene (int sceneBuildIndex) {
			loading = sceneBuildIndex;
		}
	}
}
