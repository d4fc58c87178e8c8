// Stand-in for the Unity engine (namespace UnityEngine), which can't run here and is not rebuilt:
// the object model and the scripts' lifecycle. Awake, Start, Update, LateUpdate, OnDestroy and
// SendMessage's targets are found by name on each script, private ones included, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }

		/// <summary>
		/// Destruction happens at once here, so the object reads as null and its OnDestroy runs
		/// inside this call; Unity delays the actual destruction until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj != null) obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		// Only prefabs are instantiated by the scripts, and Resources.Load answers blank ones.
		public static Object Instantiate(Object original) {
			// Only the name with "(Clone)" and the tag are copied, not components, children or
			// placement, and anything but a GameObject throws an InvalidCastException; Unity
			// clones the whole object with all its components.
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name + "(Clone)");
			copy.tag = prefab.tag;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) {}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) scene.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
			if (activeInHierarchy) Wake();
		}

		// Awake for every script of an active object that has not woken yet, children included.
		internal void Wake() {
			foreach (Component c in components.ToArray()) {
				MonoBehaviour script = c as MonoBehaviour;
				if (script != null && !script.awoken && !destroyed) {
					script.awoken = true;
					script.Send("Awake", null);
				}
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf) child.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) Wake();
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>
		/// A message that no script answers is dropped silently here, where Unity's default option
		/// logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) ((MonoBehaviour)c).Send(methodName, value);
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in scene)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in scene)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		internal override void DestroyNow() {
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) c.DestroyNow();
			if (transform.parent != null) transform.parent.children.Remove(transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal override void DestroyNow() {
			destroyed = true;
			gameObject.components.Remove(this);
			MonoBehaviour script = this as MonoBehaviour;
			if (!ReferenceEquals(script, null) && script.awoken) script.Send("OnDestroy", null);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: switching it calls no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		public void Invoke(string methodName, float time) { Engine.Schedule(this, null, methodName, time); }

		public static void print(object message) { Debug.Log(message); }

		// Calls the named method, with the value when it takes one, and starts it as a coroutine
		// when it returns IEnumerator.
		internal void Send(string methodName, object value) {
			MethodInfo method = Find(GetType(), methodName);
			if (method == null) return;
			object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
			IEnumerator routine = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
		}

		static MethodInfo Find(Type type, string methodName) {
			string key = type.FullName + "." + methodName;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == methodName && m.GetParameters().Length <= 1) found = m;
			methods[key] = found;
			return found;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {}
	}

	public sealed class HideInInspector : Attribute {}
}
