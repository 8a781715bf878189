// Stand-in for the Unity engine, written for this project (not Unity's code): the player's part.
// The host (example/, tests/) registers scene and prefab builders, loads scenes and runs frames:
// Awake, Start, Update, coroutines, then the deferred destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string pendingScene;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool buildingPrefab;

		// Every error a script threw; the frame goes on, as in the player.
		public static List<Exception> Errors = new List<Exception>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

		// The prefab registered under path, built once outside the scene; null when there is none.
		public static GameObject Prefab(string path) {
			GameObject prefab;
			Func<GameObject> build;
			if (!prefabs.TryGetValue(path, out prefab) && prefabBuilders.TryGetValue(path, out build)) {
				bool was = buildingPrefab;
				buildingPrefab = true;
				try {
					prefab = build();
				}
				finally {
					buildingPrefab = was;
				}
				prefab.prefabBuilder = build;
				prefabs[path] = prefab;
			}
			return prefab;
		}

		internal static void Register(GameObject go) {
			if (!buildingPrefab) objects.Add(go);
		}

		internal static GameObject GameObjectOf(Object obj) {
			return obj as GameObject ?? ((Component)obj).gameObject;
		}

		// A fresh copy of a prefab: its builder runs again in the scene.
		internal static Object Instantiate(Object original) {
			GameObject source = GameObjectOf(original);
			GameObject copy = source.prefabBuilder();
			copy.name = source.name + "(Clone)";
			return original is GameObject ? (Object)copy : copy.GetComponent(original.GetType());
		}

		internal static GameObject Find(string name) {
			return objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static void LoadScene(string name) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			}
			Debug.Log("[scene] " + name);
			scenes[name]();
		}

		public static void Frame(params Touch[] touches) {
			Input.touches = touches;
			foreach (Behaviour b in Behaviours()) {
				if (!b.awoken && Alive(b)) {
					b.awoken = true;
					Call(b, "Awake", null);
				}
			}
			foreach (Behaviour b in Behaviours()) {
				if (b.awoken && !b.started && b.enabled && Alive(b)) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (Behaviour b in Behaviours()) {
				if (b.started && b.enabled && Alive(b)) Call(b, "Update", null);
			}
			foreach (Behaviour b in Behaviours()) {
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && mb.coroutines.Count > 0 && Alive(b)) StepCoroutines(mb);
			}
			Input.touches = new Touch[0];
			while (destroyQueue.Count > 0) {
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object obj in queue) DestroyNow(obj);
			}
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		// The app leaves (true) or comes back (false).
		public static void Pause(bool paused) { SendToAll("OnApplicationPause", paused); }

		public static void Quit() { SendToAll("OnApplicationQuit", null); }

		static void SendToAll(string method, object value) {
			foreach (Behaviour b in Behaviours()) Call(b, method, value);
		}

		static List<Behaviour> Behaviours() {
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) list.AddRange(go.GetComponents<Behaviour>());
			return list;
		}

		static bool Alive(Behaviour b) { return b && b.gameObject.activeInHierarchy; }

		static void StepCoroutines(MonoBehaviour mb) {
			foreach (IEnumerator routine in mb.coroutines.ToArray()) {
				bool more;
				try {
					more = routine.MoveNext();
				}
				catch (Exception e) {
					Report(e);
					more = false;
				}
				if (!more) mb.coroutines.Remove(routine);
			}
		}

		static void DestroyNow(Object obj) {
			if (obj.IsGone()) return;
			Component component = obj as Component;
			if ((object)component != null) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				Call(component, "OnDestroy", null);
				return;
			}
			GameObject go = (GameObject)obj;
			go.destroyed = true;
			foreach (Component c in go.components.ToArray()) Call(c, "OnDestroy", null);
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		// Calls the script's method of that name, public or private, declared on its class or a
		// base class; a method without a parameter is called without the argument.
		internal static void Call(Component c, string method, object value) {
			MethodInfo m = FindMethod(c.GetType(), method);
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string method) {
			string key = type.FullName + "." + method;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(Component); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == method && m.GetParameters().Length <= 1) {
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		static void Report(Exception e) {
			Errors.Add(e);
			Console.WriteLine("[error] " + e);
		}
	}
}
