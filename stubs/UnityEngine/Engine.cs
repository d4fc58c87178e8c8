// Stand-in for the Unity engine (namespace UnityEngine): the frame loop, time, input, scenes,
// resources, PlayerPrefs and the console. Engine.RunFrame is the one call that Unity has no form of:
// the host (the example or a test) runs each frame with it, since no player loop runs here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Engine {
		sealed class Pending {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public int frame;
			public double due;
		}

		static readonly List<Pending> pending = new List<Pending>();

		// One frame of the given length: Start for new scripts, Update, the coroutines and Invoke
		// calls that are due, then LateUpdate.
		public static void RunFrame(float seconds) {
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.unscaledDeltaTime = seconds;
			Time.unscaledTime += seconds;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour script in scripts)
				if (Runs(script) && !script.started) {
					script.started = true;
					script.Send("Start", null);
				}
			foreach (MonoBehaviour script in scripts)
				if (Runs(script)) script.Send("Update", null);
			foreach (Pending p in pending.ToArray()) {
				if (p.frame >= Time.frameCount || Time.now < p.due - 1e-6) continue;
				pending.Remove(p);
				if (p.owner == null) continue;
				if (p.routine != null) Resume(p.owner, p.routine);
				else p.owner.Send(p.method, null);
			}
			foreach (MonoBehaviour script in scripts)
				if (Runs(script)) script.Send("LateUpdate", null);
		}

		static bool Runs(MonoBehaviour script) {
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy && GameObject.scene.Contains(script.gameObject);
		}

		// Runs a coroutine to its next yield; WaitForSeconds waits scaled time, anything else a frame.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, routine, null, wait != null ? wait.seconds : 0f);
		}

		internal static void Schedule(MonoBehaviour owner, IEnumerator routine, string method, float delay) {
			pending.Add(new Pending { owner = owner, routine = routine, method = method, frame = Time.frameCount, due = Time.now + delay });
		}
	}

	public static class Time {
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	// The host may set the screen's size.
	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}

	// Set by the host as a player's device would: the held mouse buttons, the pointer and the touches.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Application {
		public static string loadedLevelName { get; private set; } = string.Empty;
		public static string lastOpenedURL { get; private set; }

		// No scene is built here: the named one becomes the loaded one and every object not kept
		// with DontDestroyOnLoad goes; the host builds the new scene's objects.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			foreach (GameObject go in GameObject.scene.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) Object.Destroy(go);
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
			lastOpenedURL = url;
		}
	}

	public static class Resources {
		// No prefab exists here: a blank placeholder named after the path's last part, outside the scene.
		public static Object Load(string path) {
			return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue = "") {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() {}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}
}
