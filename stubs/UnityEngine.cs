// Stand-in for the game engine (UnityEngine and UnityEngine.UI): only the members the scripts and the
// example call. Engine is the player loop and scene list that the example drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be cloned here, and the clone keeps the source name, whereas
			// Unity's Instantiate accepts any Object and appends "(Clone)" to the name.
			GameObject src = (GameObject)original, go = new GameObject(src.name);
			Copy(src, go);
			return go;
		}

		static void Copy(GameObject src, GameObject dst)
		{
			dst.tag = src.tag;
			dst.activeSelf = src.activeSelf;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localEulerAngles = src.transform.localEulerAngles;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = dst;
				if (n is MonoBehaviour) ((MonoBehaviour)n).awoken = ((MonoBehaviour)n).started = false;
				dst.components.Add(n);
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject g = new GameObject(child.name);
				g.transform.parent = dst.transform;
				Copy(child.gameObject, g);
			}
			Engine.Wake();
		}

		/// <summary>
		/// Destruction takes effect at once here, while Unity holds it back until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				o.destroyed = true;
				return;
			}
			GameObject go = (GameObject)o;
			go.transform.parent = null;
			Engine.roots.Remove(go);
			Engine.Kill(go);
		}

		public static Object FindObjectOfType(Type type)
		{
			List<Component> found = Engine.Components(type);
			return found.Count > 0 ? found[0] : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool Call(string method)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) { m.Invoke(this, null); return true; }
			}
			return false;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			components.Add(new Transform { gameObject = this });
			Engine.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return activeSelf && !destroyed && (p != null ? p.gameObject.activeInHierarchy : Engine.roots.Contains(this));
			}
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && activeInHierarchy) Engine.Wake();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T) return c as T;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy) Engine.Wake();
			return c;
		}

		/// <summary>Calls the method on every behaviour of this object and of each parent.</summary>
		public void SendMessageUpwards(string method)
		{
			// A method that no behaviour has is skipped silently here, while Unity's
			// SendMessageUpwards logs an error for a missing receiver by default.
			for (Transform t = transform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is MonoBehaviour) ((MonoBehaviour)c).Call(method);
		}

		/// <summary>
		/// Only a plain name matches here, while Unity's GameObject.Find also accepts a path such
		/// as "a/b".
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (Component c in Engine.Components(typeof(Transform)))
				if (c.name == name) return c.gameObject;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (Component c in Engine.Components(typeof(Transform)))
				if (c.gameObject.tag == tag) return c.gameObject;
			return null;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition, localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Reparenting keeps localPosition, so the world position moves, while Unity's
				// parent setter keeps the world position.
				if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
			}
		}

		public Vector3 position
		{
			// World position and angles are the parent's values plus the local ones, with no
			// parent rotation or scale applied as Unity does.
			get { return _parent != null ? _parent.position + localPosition : localPosition; }
			set { localPosition = _parent != null ? value - _parent.position : value; }
		}

		public Vector3 eulerAngles
		{
			get { return _parent != null ? _parent.eulerAngles + localEulerAngles : localEulerAngles; }
			set { localEulerAngles = _parent != null ? value - _parent.eulerAngles : value; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		/// <summary>Finds a child by name or by a path such as "a/b", inactive ones too.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }

		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxStep)
		{
			Vector3 d = to - from;
			float m = d.magnitude;
			return m <= maxStep || m == 0 ? to : from + d * (maxStep / m);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public bool Intersects(Bounds b)
		{
			return Math.Abs(center.x - b.center.x) * 2 <= size.x + b.size.x
				&& Math.Abs(center.y - b.center.y) * 2 <= size.y + b.size.y
				&& Math.Abs(center.z - b.center.z) * 2 <= size.z + b.size.z;
		}
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class BoxCollider : Collider { }

	public class MeshRenderer : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 force, torque;
		/// <summary>
		/// Forces and torques are only summed and nothing moves, unlike Unity's physics.
		/// </summary>
		public void AddRelativeForce(Vector3 f) { force += f; }
		public void AddTorque(Vector3 t) { torque += t; }
	}

	public class AudioSource : Behaviour
	{
		public bool loop, isPlaying;
		/// <summary>
		/// Play and Stop only log and set isPlaying, and no audio is produced.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("play " + name + (loop ? " (loop)" : "")); }
		public void Stop() { if (isPlaying) Debug.Log("stop " + name); isPlaying = false; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public enum FontStyle { Normal }
	public enum KeyCode { None, Escape }

	public class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		/// <summary>
		/// The seconds argument is ignored in this stub, while in Unity a coroutine that yields
		/// this resumes after that many seconds.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static int frameCount;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static int Range(int min, int max) { return rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		/// <summary>
		/// This width is fixed, while Unity reports the current screen or window width.
		/// </summary>
		public static int width = 1280;
	}

	public static class Input
	{
		public static KeyCode down;
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class Application
	{
		public static void Quit() { Debug.Log("Application.Quit"); }
		/// <summary>The scene is swapped at the end of the frame, as the engine does.</summary>
		public static void LoadLevel(string name) { Engine.pending = name; }
	}

	public static class Resources
	{
		public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; prefabs.TryGetValue(path, out o); return o; }
	}

	/// <summary>Kept in a file of lines "key=value", written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;
		static string file = "playerprefs.txt";
		public static string path { set { file = value; data = null; } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null)
				{
					data = new Dictionary<string, string>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
							data[line.Substring(0, line.IndexOf('='))] = Uri.UnescapeDataString(line.Substring(line.IndexOf('=') + 1));
				}
				return data;
			}
		}

		public static int GetInt(string key, int value = 0) { string s; return Data.TryGetValue(key, out s) ? int.Parse(s) : value; }
		public static void SetInt(string key, int value) { Data[key] = value.ToString(); }
		public static string GetString(string key, string value = "") { string s; return Data.TryGetValue(key, out s) ? s : value; }
		public static void SetString(string key, string value) { Data[key] = value; }

		/// <summary>
		/// Nothing reaches the file until Save is called, while Unity also writes prefs when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Data) lines.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(file, lines);
		}
	}

	/// <summary>The player loop: Awake once when first active, Start before the first Update, Update each frame.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> roots = new List<GameObject>();
		public static string pending;
		/// <summary>Builds the named scene's objects; set by the program that plays the engine's part.</summary>
		public static Action<string> loader;
		public static event Action onFrame;
		static bool loading;

		internal static List<Component> Components(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in roots.ToArray()) Collect(go, type, list);
			return list;
		}

		static void Collect(GameObject go, Type type, List<Component> list)
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform t in go.transform.children.ToArray()) Collect(t.gameObject, type, list);
		}

		internal static void Wake()
		{
			if (loading) return;
			foreach (MonoBehaviour b in Components(typeof(MonoBehaviour)))
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; b.Call("Awake"); }
		}

		internal static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) Kill(t.gameObject);
		}

		/// <summary>Clears the scene, builds the named one and wakes its objects.</summary>
		public static void Load(string name)
		{
			pending = null;
			foreach (GameObject go in roots) Kill(go);
			roots.Clear();
			loading = true;
			loader(name);
			loading = false;
			Wake();
		}

		/// <summary>
		/// Only Awake, Start and Update are called, while Unity also calls OnEnable, FixedUpdate,
		/// LateUpdate, OnDestroy and other messages.
		/// </summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.frameCount++;
			List<Component> list = Components(typeof(MonoBehaviour));
			foreach (MonoBehaviour b in list)
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in list)
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) b.Call("Update");
			if (onFrame != null) onFrame();
			Input.down = KeyCode.None;
			if (pending != null) Load(pending);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Font font;
		public FontStyle fontStyle;
	}
}
