// Stand-in of the game engine: the player that runs the scripts frame by frame (Host), and its
// time, input, log, levels and saved settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static float step = 0.02f;
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static List<string> log = new List<string>();
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static Touch[] touches = new Touch[0];
		public static KeyCode key;
		internal static bool wasHeld;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static int pending = -1;

		public static void Frame() {
			// Every frame lasts a fixed step, unlike Unity, where deltaTime follows real frame
			// time.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour>()) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (var b in Live<MonoBehaviour>()) {
				Call(b, "Update", null);
			}
			foreach (var b in Live<MonoBehaviour>()) {
				b.Tick();
			}
			// Physics and its enter messages run after Update, invokes and coroutines, whereas
			// Unity steps physics before Update.
			Physics.Step();
			foreach (var b in Live<MonoBehaviour>()) {
				Call(b, "OnGUI", null);
			}
			foreach (var go in doomed) {
				Kill(go);
			}
			doomed.Clear();
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				foreach (var go in objects.ToArray()) {
					if (!go.kept) {
						Kill(go);
					}
				}
				Application.loadedLevel = index;
				Debug.Log("Loaded level " + index + " " + scenes[index].name);
				scenes[index].build();
			}
			wasHeld = mouseHeld;
			touches = new Touch[0];
			key = KeyCode.None;
		}

		public static void Run(float seconds) {
			for (float t = step / 2; t < seconds; t += step) {
				Frame();
			}
		}

		public static void Reset() {
			foreach (var go in objects.ToArray()) {
				Kill(go);
			}
			scenes.Clear();
			log.Clear();
			doomed.Clear();
			pending = -1;
			Application.loadedLevel = -1;
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			mouseHeld = wasHeld = false;
			touches = new Touch[0];
			key = KeyCode.None;
			Social.Active = new Social.Local();
			Physics.Reset();
		}

		static void Kill(GameObject go) {
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			objects.Remove(go);
		}

		internal static T[] Live<T>() where T : Component => objects.Where(o => o.active && !o.destroyed).SelectMany(o => o.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToArray();

		internal static bool Send(GameObject go, string method, object arg) {
			bool received = false;
			foreach (var c in go.components.ToArray()) {
				received |= Call(c, method, arg);
			}
			return received;
		}

		internal static bool Call(Component c, string method, object arg) {
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!(c is MonoBehaviour) || m == null) {
				return false;
			}
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input {
		public static Vector3 mousePosition => Host.mousePosition;
		/// <summary>
		/// The button number is ignored, so every button shares the one held state, whereas Unity
		/// tracks each button.
		/// </summary>
		public static bool GetMouseButton(int button) => Host.mouseHeld;
		public static bool GetMouseButtonDown(int button) => Host.mouseHeld && !Host.wasHeld;
		public static bool GetMouseButtonUp(int button) => !Host.mouseHeld && Host.wasHeld;
		public static Touch[] touches => Host.touches;
		public static int touchCount => Host.touches.Length;
		public static Touch GetTouch(int index) => Host.touches[index];
		public static bool GetKeyDown(KeyCode key) => Host.key == key;
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public static class Debug {
		public static void Log(object message) {
			string line = message + "";
			// A repeat of the last line is logged but not printed, whereas Unity prints every
			// call.
			if (Host.log.Count == 0 || Host.log[Host.log.Count - 1] != line) {
				Console.WriteLine(line);
			}
			Host.log.Add(line);
		}
	}

	public enum SystemLanguage { English }

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName => loadedLevel < 0 ? "" : Host.scenes[loadedLevel].name;
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static void LoadLevel(int index) {
			if (index >= 0 && index < Host.scenes.Count) {
				Host.pending = index;
			}
			else {
				Debug.Log("Level " + index + " can't be loaded");
			}
		}
		public static void LoadLevel(string name) {
			int index = Host.scenes.FindIndex(s => s.name == name);
			if (index >= 0) {
				LoadLevel(index);
			}
			else {
				Debug.Log("Level " + name + " can't be loaded");
			}
		}
		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
		}
		public static void Quit() {
			Debug.Log("Quit");
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		/// <summary>
		/// A key saved as a string throws an invalid cast here, whereas Unity returns 0 for a key
		/// of another type.
		/// </summary>
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) ? (int)v : 0;
		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? (string)v : "";
		public static void SetString(string key, string value) {
			prefs[key] = value;
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}
}
