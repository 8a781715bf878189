// Stand-in for the Unity engine, written for this project (not Unity's code): objects, components
// and the transform hierarchy, enough for the game's scripts to run without rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone() { return destroyed; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone(); }

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Host.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Host.Instantiate(original);
			Transform t = Host.GameObjectOf(copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			if (obj) Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			Host.GameObjectOf(obj).transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep;
		internal Func<GameObject> prefabBuilder;
		bool active = true;
		Transform tr;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name, params Type[] components) {
			this.name = name;
			tr = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			Attach(tr);
			foreach (Type t in components) {
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
			}
			Host.Register(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			// Unlike Unity, which runs Awake inside AddComponent and the GameObject constructor,
			// this stub only attaches the component; Awake waits for the next Host.Frame.
			Attach(c);
			return c;
		}

		void Attach(Component c) {
			c.go = this;
			components.Add(c);
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T && !c.destroyed) list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		// Itself first, then the active children depth-first.
		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list) {
			list.AddRange(GetComponents<T>());
			foreach (Transform child in tr.children) {
				if (child.gameObject.activeSelf) child.gameObject.Collect(list);
			}
		}

		public static GameObject Find(string name) { return Host.Find(name); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value) {
			// A component without the method is skipped silently here, whereas Unity's SendMessage
			// by default logs an error when no receiver is found.
			foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		internal override bool IsGone() { return destroyed || go.destroyed; }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		// Runs to the first yield now; then one step a frame.
		public void StartCoroutine(IEnumerator routine) {
			// Every yield waits exactly one frame here, whatever value is yielded. Unity honours
			// yield instructions such as WaitForSeconds, and it also returns a Coroutine handle,
			// which this stub does not.
			if (routine.MoveNext()) coroutines.Add(routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// World point = parent's world point + parent's world scale x local point; rotation is kept but
	// not applied.
	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Unity derives eulerAngles from rotation, so setting one changes the other. Here they are
		/// two separate fields: writing eulerAngles leaves rotation untouched.
		/// </summary>
		public Vector3 eulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		// Keeps the world position and the world scale.
		public void SetParent(Transform newParent) {
			Vector3 worldPosition = position;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
				localScale = Vector3.Divide(worldScale, newParent.lossyScale);
			}
			else {
				localScale = worldScale;
			}
			position = worldPosition;
		}

		public Vector3 TransformPoint(Vector3 point) { return position + Vector3.Scale(lossyScale, point); }
		public Vector3 InverseTransformPoint(Vector3 point) { return Vector3.Divide(point - position, lossyScale); }

		public Transform Find(string childName) {
			// The name is compared whole here, whereas Unity's Transform.Find reads a name
			// containing slashes as a path through descendants.
			return children.Find(c => c.name == childName);
		}
	}

	public class RectTransform : Transform {
		// The size the host gives; the rect is centred on the pivot.
		public Vector2 size;
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Rect rect { get { return new Rect(-size.x / 2, -size.y / 2, size.x, size.y); } }
	}
}
