// Plain stand-in for the Unity engine (UnityEngine), which cannot run here: only the members the
// game's scripts call, doing their real work, and the engine's loop (Engine) that the example and
// the tests drive in Unity's place. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's part: scenes, frames and input, as Unity runs them.</summary>
	public static class Engine
	{
		/// <summary>Scene names by build index, for Application.LoadLevel(string).</summary>
		public static string[] sceneNames = new string[0];
		/// <summary>Builds the scene of the given index; set by whoever runs the engine.</summary>
		public static Action<int> loader;
		/// <summary>Every object of the loaded scene.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int pending = -1;
		static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();

		public static void Press(KeyCode key) { keys.Add(key); }

		public static void Load(int index)
		{
			objects.Clear();
			invokes.Clear();
			pending = -1;
			Application.loadedLevel = index;
			loader(index);
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy) b.Wake();
		}

		/// <summary>One frame of the given real seconds: Start, Update, due Invokes, then a requested load.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
				if (b.Runs && !b.started) { b.Wake(); b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in all)
				if (b.Runs && b.started) b.Call("Update");
			foreach (var due in invokes.Where(i => i.Key <= Time.time).ToList()) {
				invokes.Remove(due);
				due.Value();
			}
			keys.Clear();
			if (pending >= 0) Load(pending);
		}

		internal static void Invoke(MonoBehaviour b, string name, float delay)
		{
			invokes.Add(new KeyValuePair<float, Action>(Time.time + delay, () => b.Call(name)));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		/// <summary>This object's and its active children's components, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			// Awake does not run here on AddComponent; the script wakes at the next Load or Frame,
			// whereas Unity calls Awake at once when the object is active.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Only an exact name matches here; Unity's Find also takes a path through the hierarchy
		/// written with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Active().FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// Any tag gives an empty array, or null from FindWithTag, in this stub, unlike Unity,
		/// which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(o => o.tag == tag).ToArray(); }

		static IEnumerable<GameObject> Active() { return Engine.objects.Where(o => o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		bool awake;

		internal bool Runs { get { return enabled && gameObject.activeInHierarchy; } }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

		internal void Wake()
		{
			if (!awake) { awake = true; Call("Awake"); }
		}

		internal void Call(string method)
		{
			// A Start written as a coroutine only builds its iterator here, so none of its body
			// runs, unlike Unity, which runs it as a coroutine.
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>The rotation whose forward is forward and whose up lies toward upwards.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized, u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			dot *= sign;
			float wa = 1 - t, wb = t * sign;
			if (dot < 0.9995f) {
				double theta = Math.Acos(dot), sin = Math.Sin(theta);
				wa = (float)(Math.Sin(wa * theta) / sin);
				wb = (float)(Math.Sin(t * theta) / sin) * sign;
			}
			Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		/// <summary>
		/// True only in the frame after Press, the same as GetKeyDown, unlike Unity, where GetKey
		/// holds for every frame the key stays down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.sceneNames, name)); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live in memory for this run only, unlike Unity, which keeps PlayerPrefs between
		/// runs.
		/// </summary>
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioClip : Object { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("Gizmos.DrawLine " + from + " " + to); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour
	{
		/// <summary>The clip playing now, or null.</summary>
		public string playing { get; private set; }
		/// <summary>
		/// PlayMode is ignored and the clip stays as playing until the next Play, whereas in Unity
		/// a clip that does not loop stops at its end.
		/// </summary>
		public void Play(string animation) { playing = animation; }
		public void Play(string animation, PlayMode mode) { playing = animation; }
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The seconds are ignored here; in Unity, yielding this from a coroutine pauses it for
		/// that long.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}
}
