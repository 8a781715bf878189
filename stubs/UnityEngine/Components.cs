// Stand-in for the Unity engine, written for this project (not Unity's code): the built-in
// components, input, resources, the application and the sign-in service (never signed in).
// Nothing is drawn or heard: sounds and links are printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class Sprite : Object {
		// Size in world units: the image's pixels / 100.
		internal Vector2 size;

		public Sprite(string name, float pixelWidth, float pixelHeight) {
			this.name = name;
			size = new Vector2(pixelWidth / 100, pixelHeight / 100);
		}
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal virtual Vector2 Size() { return new Vector2(0, 0); }

		public Bounds bounds {
			get { return new Bounds(transform.position, Vector3.Scale(Size(), transform.lossyScale)); }
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName;
		public int sortingOrder;

		internal override Vector2 Size() { return sprite == null ? base.Size() : sprite.size; }
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Hits the most recently created active BoxCollider whose world box holds the ray's x, y.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			List<GameObject> objects = Host.objects;
			for (int i = objects.Count - 1; i >= 0; i--) {
				BoxCollider box = objects[i].GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !objects[i].activeInHierarchy) continue;
				Vector3 size = Vector3.Scale(box.size, box.transform.lossyScale);
				Vector3 point = ray.origin;
				point.z = box.transform.position.z;
				if (new Bounds(box.transform.position, size).Contains(point)) {
					hit.collider = box;
					return true;
				}
			}
			return false;
		}
	}

	// An orthographic camera; the view's centre is the camera's position.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public Color backgroundColor;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get {
				foreach (GameObject go in Host.objects) {
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float height = orthographicSize * 2;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * height * aspect, c.y + (p.y / Screen.height - 0.5f) * height, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			float height = orthographicSize * 2;
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (height * aspect) + 0.5f) * Screen.width, ((p.y - c.y) / height + 0.5f) * Screen.height, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;

		public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }
	}

	public static class Input {
		// The touches the host gives for this frame.
		public static Touch[] touches { get; internal set; } = new Touch[0];
	}

	public static class Application {
		public static string persistentDataPath = ".";
		public static int targetFrameRate;

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingScene = name; }

		public static void OpenURL(string url) { Debug.Log("[url] " + url); }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	// The speaker: an enabled source prints what it plays.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;

		public void PlayOneShot(AudioClip sound) {
			if (enabled && gameObject.activeInHierarchy) Debug.Log("[sound] " + sound.name);
		}

		public void Play() { PlayOneShot(clip); }
	}

	public class ParticleSystem : Component {
		public float startDelay;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	// The host gives each clip's event: when a bool turns true, after the clip's length, a message
	// goes to the animator's object.
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<Tuple<string, float, string>> clipEvents = new List<Tuple<string, float, string>>();
		List<KeyValuePair<string, float>> pending = new List<KeyValuePair<string, float>>();

		public void AddClipEvent(string boolName, float length, string message) {
			clipEvents.Add(Tuple.Create(boolName, length, message));
		}

		public void SetBool(string boolName, bool value) {
			bool was;
			bools.TryGetValue(boolName, out was);
			bools[boolName] = value;
			if (!value || was) return;
			foreach (Tuple<string, float, string> e in clipEvents) {
				if (e.Item1 == boolName) pending.Add(new KeyValuePair<string, float>(e.Item3, e.Item2));
			}
		}

		void Update() {
			for (int i = pending.Count - 1; i >= 0; i--) {
				float left = pending[i].Value - Time.deltaTime;
				string message = pending[i].Key;
				if (left > 0) {
					pending[i] = new KeyValuePair<string, float>(message, left);
				}
				else {
					pending.RemoveAt(i);
					gameObject.SendMessage(message);
				}
			}
		}
	}

	// Its children are laid out in screen pixels.
	public class Canvas : Behaviour {
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public static class Resources {
		static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

		// The prefab the host registered under path; else Resources/<path>.png beside the build.
		public static Object Load(string path) {
			GameObject prefab = Host.Prefab(path);
			if (prefab != null) return prefab;
			Sprite sprite;
			if (!sprites.TryGetValue(path, out sprite)) {
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
				if (File.Exists(file)) {
					byte[] png = File.ReadAllBytes(file);
					sprite = new Sprite(Path.GetFileName(path), BigEndian(png, 16), BigEndian(png, 20));
				}
				sprites[path] = sprite;
			}
			return sprite;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public class LocalUser {
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback) { callback(false); }
	}

	// Sign-in stand-in: nobody is ever signed in.
	public static class Social {
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log("[social] score " + score + " for " + board + ": not signed in");
			callback(false);
		}

		public static void ShowLeaderboardUI() { Debug.Log("[social] leaderboard: not signed in"); }
	}
}
