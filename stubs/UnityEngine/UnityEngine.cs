// A stand-in for the Unity 4 engine, not the engine: only the members the scripts in src/ call, plus Engine,
// which lets a host register scenes by name, run one frame and feed input. Plain physics, no drawing, no sound.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Type = System.Type;

namespace UnityEngine;

public static class Engine {
	public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
	public static List<GameObject> scene = new List<GameObject>();
	public static bool quit;
	internal static string next;
	static int frame;
	internal static List<(float t, System.Action a)> routines = new List<(float, System.Action)>(), doomed = new List<(float, System.Action)>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static void Load(string name) {
		scene = new List<GameObject>();
		next = null;
		Application.loadedLevelName = name;
		levels[name]();
	}

	// Takes an object and its children out of the scene: a prefab, or a destroyed object.
	public static GameObject Prefab(GameObject g) {
		scene.Remove(g);
		foreach (var k in g.transform.kids) Prefab(k.gameObject);
		return g;
	}

	public static void Frame() {
		Time.time = ++frame * Time.deltaTime;
		var all = scene.ToArray();
		var scripts = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		foreach (var m in scripts) if (!m.started) { m.started = true; Call(m, "Start"); }
		foreach (var g in all) Step(g);
		foreach (var m in scripts) Call(m, "Update");
		Due(routines);
		Due(doomed);
		if (next != null) Load(next);
		Input.touches.Clear();
		Input.fire1 = false;
	}

	static void Due(List<(float t, System.Action a)> l) {
		foreach (var d in l.ToArray()) if (d.t <= Time.time) { l.Remove(d); d.a(); }
	}

	static void Step(GameObject g) {
		var r = g.rigidbody;
		if (r == null) return;
		r.velocity += Physics.gravity * Time.deltaTime;
		r.transform.position += r.velocity * Time.deltaTime;
		var c = g.GetComponent<Collider>();
		if (c != null) foreach (var o in scene.ToArray()) {
			var d = o.GetComponent<Collider>();
			if (d == null || o == g) continue;
			if (!c.Touches(d)) touching.Remove((c, d));
			else if (touching.Add((c, d))) {
				Send(g, o);
				if (o.rigidbody == null) Send(o, g);
			}
		}
	}

	static void Send(GameObject g, GameObject other) {
		foreach (var m in g.components.OfType<MonoBehaviour>().ToArray()) Call(m, "OnCollisionEnter", new Collision { gameObject = other });
	}

	// Calls a script's method by name, public or not; like Unity, an exception is logged and the frame goes on.
	internal static void Call(object o, string name, params object[] args) {
		try { o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, args); }
		catch (TargetInvocationException e) { System.Console.Error.WriteLine(e.InnerException); }
	}

	internal static void Resume(MonoBehaviour m, IEnumerator e) {
		if (!scene.Contains(m.gameObject) || !e.MoveNext()) return;
		var w = e.Current as WaitForSeconds;
		routines.Add((Time.time + (w == null ? 0 : w.seconds), () => Resume(m, e)));
	}
}

public class Object {
	public string name;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var g = Copy((GameObject)original, null);
		g.name += "(Clone)";
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}

	static GameObject Copy(GameObject o, Transform parent) {
		var g = (GameObject)o.MemberwiseClone();
		g.components = o.components.Select(c => { var k = (Component)c.MemberwiseClone(); k.gameObject = g; return k; }).ToList();
		g.transform.p = parent;
		Engine.scene.Add(g);
		g.transform.kids = o.transform.kids.Select(k => Copy(k.gameObject, g.transform).transform).ToList();
		return g;
	}

	/// <summary>
	/// A component passed here is ignored in this stub, while Unity's Destroy removes that
	/// component from its object.
	/// </summary>
	public static void Destroy(Object obj, float t = 0) {
		var g = obj as GameObject;
		if (g != null) Engine.doomed.Add((Time.time + t, () => Engine.Prefab(g)));
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	internal List<Component> components = new List<Component>();

	public GameObject(string name, params Type[] types) {
		this.name = name;
		AddComponent(typeof(Transform));
		foreach (var t in types) AddComponent(t);
		Engine.scene.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public Transform transform { get { return (Transform)components[0]; } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
	public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

	public Component AddComponent(Type type) {
		var c = (Component)System.Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name); }

	/// <summary>
	/// A method that no script on the object has is skipped silently here, while Unity's
	/// SendMessage logs an error by default.
	/// </summary>
	public void SendMessage(string methodName) {
		foreach (var m in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(m, methodName);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public AudioSource audio { get { return gameObject.audio; } }
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
	public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
	public Quaternion rotation = Quaternion.identity;
	internal Transform p;
	internal List<Transform> kids = new List<Transform>();

	public Vector3 position {
		get { return p == null ? localPosition : p.position + localPosition; }
		set { localPosition = p == null ? value : value - p.position; }
	}

	public Transform parent {
		get { return p; }
		set { var w = position; p = value; value.kids.Add(this); position = w; }
	}
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	public void AddRelativeForce(float x, float y, float z) { velocity += transform.rotation * new Vector3(x, y, z) * (Time.deltaTime / mass); }
}

// A box of the given size around its object's position.
public class Collider : Component {
	public Vector3 size = new Vector3(1, 1, 1);

	internal bool Touches(Collider d) {
		for (int i = 0; i < 3; i++) if (System.Math.Abs(transform.position[i] - d.transform.position[i]) * 2 >= size[i] + d.size[i]) return false;
		return true;
	}
}

public class Collision {
	public GameObject gameObject;
}

public class Renderer : Component {
	public bool enabled = true;
}

public class AudioSource : Component {
	public bool loop, isPlaying;
	public void Play() { isPlaying = true; }
}

public class TextMesh : Component {
	public string text;
}

public class AudioClip : Object { }

public class GUISkin : Object { }

public class Camera : Component {
	/// <summary>
	/// Takes the first object with any Camera component, while Unity's Camera.main looks for an
	/// enabled camera tagged MainCamera.
	/// </summary>
	public static Camera main { get { return Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

	// One world unit a screen point, cast along +z from the camera's depth.
	public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1)); }
}

public static class Physics {
	public static Vector3 gravity = new Vector3(0, -9.81f, 0);

	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
		hitInfo = new RaycastHit();
		foreach (var g in Engine.scene) {
			var c = g.GetComponent<Collider>();
			if (c == null) continue;
			float t0 = 0, t1 = distance;
			for (int i = 0; i < 3; i++) {
				float lo = g.transform.position[i] - c.size[i] / 2 - ray.origin[i], hi = lo + c.size[i], v = ray.direction[i];
				if (v == 0) { if (lo > 0 || hi < 0) t0 = t1 + 1; }
				else { t0 = System.Math.Max(t0, System.Math.Min(lo / v, hi / v)); t1 = System.Math.Min(t1, System.Math.Max(lo / v, hi / v)); }
			}
			if (t0 <= t1) { distance = t0; hitInfo.collider = c; }
		}
		return hitInfo.collider != null;
	}
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Collider collider;
}

public static class Input {
	public static List<Touch> touches = new List<Touch>();
	public static bool fire1;
	public static float horizontal;
	public static Vector3 mousePosition;
	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch(int index) { return touches[index]; }
	public static bool GetButtonDown(string buttonName) { return fire1 && buttonName == "Fire1"; }
	/// <summary>
	/// An axis name other than Horizontal gives 0 here, while Unity throws for an axis not set up
	/// in its input settings.
	/// </summary>
	public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
}

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public enum TouchPhase { Began }

public static class Time {
	/// <summary>
	/// The frame step is a fixed 0.02 seconds here, while in Unity deltaTime varies from frame to
	/// frame.
	/// </summary>
	public static float deltaTime = 0.02f, time;
}

public static class Random {
	static System.Random r = new System.Random();
	/// <summary>
	/// NextDouble stays below 1, so max is never returned, while Unity's float Range can return
	/// max.
	/// </summary>
	public static float Range(float min, float max) { return min + (float)r.NextDouble() * (max - min); }
	public static int Range(int min, int max) { return r.Next(min, max); }
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
}

public static class Application {
	public static string loadedLevelName;
	public static void LoadLevel(string name) { Engine.next = name; }
	public static void Quit() { Engine.quit = true; }
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	/// <summary>
	/// Any index other than 0 or 1 gives z here, while Unity throws for an index outside 0 to 2.
	/// </summary>
	public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public static Quaternion identity = new Quaternion { w = 1 };

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		var t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
}
