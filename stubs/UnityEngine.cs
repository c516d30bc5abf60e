// Stand-in for the Unity 4 engine: only the members the game's scripts call, and Engine, the
// host's part (scenes, frames, contacts). No rendering, no sound, no dynamics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> live = new List<GameObject>();
		public static List<string> labels = new List<string>();
		public static bool quit;
		internal static string level;
		static List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		// A template for Instantiate: not live, so it gets no messages and no contacts.
		public static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name);
			live.Remove(prefab);
			return prefab;
		}

		public static T[] All<T>() {
			return live.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static void Load(string name) {
			foreach (GameObject g in live.ToArray()) {
				Kill(g);
			}
			level = null;
			Application.loadedLevelName = name;
			scenes[name]();
		}

		public static void Frame() {
			Time.frameCount++;
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			Send("FixedUpdate");
			Contacts();
			foreach (Touch touch in Input.touches) {
				Collider2D hit = touch.phase == TouchPhase.Began ? Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(touch.position)) : null;
				if (hit) {
					hit.gameObject.SendMessage("OnMouseDown");
				}
			}
			Send("Update");
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				b.StepCoroutines();
			}
			labels.Clear();
			Send("OnGUI");
			foreach (KeyValuePair<GameObject, float> d in doomed.ToArray()) {
				if (d.Value <= Time.time) {
					doomed.Remove(d);
					Kill(d.Key);
				}
			}
			if (level != null) {
				Load(level);
			}
		}

		internal static object Call(object target, string method, object arg) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		static void Send(string method) {
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (b.started) {
					Call(b, method, null);
				}
			}
		}

		internal static void Doom(GameObject g, float delay) {
			doomed.Add(new KeyValuePair<GameObject, float>(g, Time.time + delay));
		}

		static void Kill(GameObject g) {
			if (!live.Remove(g)) {
				return;
			}
			g.destroyed = true;
			foreach (Component c in g.components) {
				c.destroyed = true;
			}
			g.Send("OnDestroy", null);
		}

		static void Contacts() {
			Collider2D[] colliders = All<Collider2D>();
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.rigidbody2D && !b.rigidbody2D) || !a.Hits(b.Center, b.Half, b.Radius)) {
						continue;
					}
					Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) {
						continue;
					}
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.Send("OnTriggerEnter2D", b);
						b.gameObject.Send("OnTriggerEnter2D", a);
					} else {
						// Only the first contact of a pair is reported. No Stay or Exit message is
						// ever sent, unlike Unity, which also sends OnCollisionStay2D and
						// OnCollisionExit2D, and the Collision2D carries only the other object.
						a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object x, Object y) {
			return x ? (object)x == y : !y;
		}

		public static bool operator !=(Object x, Object y) {
			return !(x == y);
		}

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		public override bool Equals(object o) {
			return base.Equals(o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Only a GameObject can be cloned here, and without children. Each component is a shallow
		/// field copy, so a field that names the template's own transform still names it in the
		/// clone; Unity remaps such references to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original, g = new GameObject(o.name + "(Clone)");
			g.tag = o.tag;
			g.layer = o.layer;
			g.components = o.components.Select(c => c.Copy()).ToList();
			foreach (Component c in g.components) {
				c.gameObject = g;
			}
			g.transform.position = position;
			g.transform.rotation = rotation;
			g.Send("Awake", null);
			return g;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here. It goes at the end of the first frame whose
		/// time has reached the delay; Unity's Destroy also takes a component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) {
			Engine.Doom((GameObject)obj, t);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && Engine.live.Contains(this)) {
				Engine.Call(c, "Awake", null);
			}
			return c;
		}

		/// <summary>
		/// A message that no script handles is skipped silently; Unity's default requires a
		/// receiver and logs an error.
		/// </summary>
		public void SendMessage(string methodName) {
			Send(methodName, null);
		}

		internal void Send(string method, object arg) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.Call(b, method, arg);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		Dictionary<string, IEnumerator> coroutines = new Dictionary<string, IEnumerator>();

		/// <summary>
		/// Each frame takes one MoveNext whatever the coroutine yielded, so a yielded wait is not
		/// honoured as in Unity. Starting a name that is already running replaces the old run,
		/// where Unity would run both.
		/// </summary>
		public void StartCoroutine(string methodName, object value) {
			coroutines[methodName] = (IEnumerator)Engine.Call(this, methodName, value);
		}

		public void StopCoroutine(string methodName) {
			coroutines.Remove(methodName);
		}

		internal void StepCoroutines() {
			foreach (KeyValuePair<string, IEnumerator> c in coroutines.ToArray()) {
				if (!c.Value.MoveNext()) {
					coroutines.Remove(c.Key);
				}
			}
		}

		internal override Component Copy() {
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.started = false;
			b.coroutines = new Dictionary<string, IEnumerator>();
			return b;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Kept, not computed: Rotate only sums its angles, and Translate ignores rotation.
		public Quaternion rotation;
		public Vector3 eulerAngles;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) {
			position = position + translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>
		/// This is the first camera of any live object, unlike Unity, which looks for the camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.All<Camera>().FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + ((position.x - rect.x * Screen.width) * 2 / w - 1) * orthographicSize * w / h, c.y + ((position.y - rect.y * Screen.height) * 2 / h - 1) * orthographicSize, c.z + position.z);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public Bounds bounds;

		internal override Component Copy() {
			Renderer r = (Renderer)base.Copy();
			r.material = new Material { mainTextureOffset = material.mainTextureOffset };
			return r;
		}
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Animator : Component {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public bool GetBool(string name) {
			object value;
			return parameters.TryGetValue(name, out value) && (bool)value;
		}

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		public void SetInteger(string name, int value) {
			parameters[name] = value;
		}

		internal override Component Copy() {
			Animator a = (Animator)base.Copy();
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			lastOneShot = clip;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 addedForce;

		public void AddForce(Vector2 force) {
			addedForce = addedForce + force;
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;

		internal virtual Vector2 Center { get { return transform.position; } }
		internal virtual Vector2 Half { get { return new Vector2(); } }
		internal virtual float Radius { get { return 0; } }

		// Whether this collider overlaps, or touches, a box of half extents half grown by radius r.
		internal bool Hits(Vector2 center, Vector2 half, float r) {
			Vector2 c = Center, h = Half;
			float dx = Math.Max(0, Math.Abs(c.x - center.x) - h.x - half.x), dy = Math.Max(0, Math.Abs(c.y - center.y) - h.y - half.y);
			return dx * dx + dy * dy <= (Radius + r) * (Radius + r);
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		internal override Vector2 Center { get { return (Vector2)transform.position + center; } }
		internal override Vector2 Half { get { return new Vector2(size.x * transform.localScale.x / 2, size.y * transform.localScale.y / 2); } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override float Radius { get { return radius * transform.localScale.x; } }
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			foreach (Collider2D c in Engine.All<Collider2D>()) {
				if ((layerMask >> c.gameObject.layer & 1) == 1 && c.Hits(point, new Vector2(), radius)) {
					return c;
				}
			}
			return null;
		}

		public static Collider2D OverlapPoint(Vector2 point) {
			return OverlapCircle(point, 0, -1);
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum Space { World, Self }

	public enum KeyCode { A, Escape }

	public enum TouchPhase { Began, Moved, Stationary }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host for each frame.
	public static class Input {
		public static List<KeyCode> down = new List<KeyCode>();
		public static List<KeyCode> held = new List<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) {
			Engine.level = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static int frameCount;
		public static readonly float smoothDeltaTime = 1 / 50f;

		/// <summary>
		/// Time is the frame count divided by 50, so frame 150 is 3.0 seconds, unlike Unity, where
		/// it follows elapsed time.
		/// </summary>
		public static float time { get { return frameCount / 50f; } }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Max(0, Math.Min(1, t));
		}
	}

	public static class Random {
		static System.Random source = new System.Random();

		public static int seed { set { source = new System.Random(value); } }

		public static int Range(int min, int max) {
			return source.Next(min, max);
		}
	}

	// Kept for the life of the process.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		/// <summary>
		/// Only the text is kept; position and style are ignored, unlike Unity, which draws the
		/// label.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) {
			Engine.labels.Add(text);
		}
	}
}
