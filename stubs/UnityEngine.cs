// Stand-in for the Unity engine (UnityEngine): only the members the game calls, plus the host's part
// that Unity itself plays: it calls Awake/OnEnable/Start/Update/OnDisable as Unity does, runs
// coroutines, and steps frames when the host calls Host.Step. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the Unity objects, components and frame loop. Host calls Awake, OnEnable,
	/// OnDisable, Start and Update, and advances coroutines, as objects change active state and as
	/// Step runs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		string m_Name = string.Empty;
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		internal virtual bool IsDestroyed { get { return m_Destroyed; } }

		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.IsDestroyed, bNull = (object)b == null || b.IsDestroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies the GameObject tree and its components as Unity does: serialized fields are copied,
		/// and those pointing inside the copied tree point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(source, map);
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
			{
				Host.Activate(copy);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name);
			copy.m_Active = source.m_Active;
			copy.layer = source.layer;
			Transform st = source.transform, ct = copy.transform;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			ct.position = st.position;
			ct.rotation = st.rotation;
			map[source] = copy;
			map[st] = ct;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				if (c is Behaviour) ((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled;
				map[c] = cc;
			}
			foreach (Transform child in st)
			{
				CloneTree(child.gameObject, map).transform.SetParentSilently(ct);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
					{
						f.SetValue(to, Remap(f.GetValue(from), map));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once here and OnDestroy is never called. Unity instead
			// destroys at the end of the current frame and calls OnDestroy.
			if (obj is GameObject)
			{
				var go = (GameObject)obj;
				if (go.activeInHierarchy) Host.Deactivate(go);
				go.transform.SetParentSilently(null);
				foreach (GameObject g in go.Tree()) g.m_Destroyed = true;
			}
			else if (obj is Component)
			{
				var c = (Component)obj;
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy) Host.Disable((MonoBehaviour)c);
				c.gameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
			}
		}

		/// <summary>Keeps the object when the host loads a new scene (Host.Clear).</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).m_Kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Kept;
		readonly Transform m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			Attach(m_Transform);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public bool activeSelf { get { return m_Active; } }

		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == m_Active) return;
			bool was = activeInHierarchy;
			if (!value && was) Host.Deactivate(this);
			m_Active = value;
			if (!was && activeInHierarchy) Host.Activate(this);
		}

		public T GetComponent<T>() where T : class
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<T>()).ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			if (c is MonoBehaviour && activeInHierarchy) Host.Wake(c as MonoBehaviour);
			return c;
		}

		/// <summary>Calls the named method, private ones too, on every component, as Unity does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_Components.ToList())
				{
					MethodInfo m = Host.FindMethod(c.GetType(), methodName);
					// Disabled behaviours are skipped here, unlike Unity, which also delivers
					// SendMessage to disabled components.
					if (m == null || (c is Behaviour && !((Behaviour)c).enabled)) continue;
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
					received = true;
				}
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.Children.ToList())
			{
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		internal override bool IsDestroyed { get { return m_Destroyed || m_GameObject.m_Destroyed; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform m_Parent;
		internal readonly List<Transform> Children = new List<Transform>();

		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Position and localPosition are independent fields here, whereas in Unity setting one
		/// updates the other through the parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if (was && value != null && !value.gameObject.activeInHierarchy) Host.Deactivate(gameObject);
				SetParentSilently(value);
				if (!was && gameObject.activeInHierarchy) Host.Activate(gameObject);
			}
		}

		internal void SetParentSilently(Transform value)
		{
			if (m_Parent != null) m_Parent.Children.Remove(this);
			m_Parent = value;
			if (value != null) value.Children.Add(this);
		}

		public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value == m_Enabled) return;
				m_Enabled = value;
				var mb = this as MonoBehaviour;
				if (mb != null && gameObject.activeInHierarchy)
				{
					if (value) Host.Wake(mb); else Host.Disable(mb, true);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_OnEnabled;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null), methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			var co = new Coroutine { Routine = routine, Name = name };
			m_Coroutines.Add(co);
			Host.Advance(this, co);
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			m_Coroutines.RemoveAll(co => co.Name == methodName);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator Routine;
		internal string Name;
		internal float WakeTime;
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;
		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}

	/// <summary>
	/// The host's part of the engine: calls Unity's messages and steps frames. Host.Step runs Start
	/// for new behaviours, then Update, then advances coroutines whose wait is over.
	/// </summary>
	public static class Host
	{
		static readonly List<MonoBehaviour> s_Live = new List<MonoBehaviour>();

		/// <summary>
		/// Every stepped frame advances Time.time by exactly 1/60 s. In Unity, frame times follow
		/// real time.
		/// </summary>
		const float DeltaTime = 1f / 60f;

		/// <summary>
		/// Loads a new, empty scene: destroys every live behaviour but those kept with
		/// DontDestroyOnLoad, forgets the Messenger's listeners, as the Messenger does on a scene
		/// load, and resets the clock.
		/// </summary>
		public static void Clear()
		{
			MessengerTable.Events.Clear();
			// Behaviours dropped here get no OnDisable or OnDestroy, both of which Unity calls on
			// a scene unload.
			foreach (MonoBehaviour mb in s_Live) mb.m_Destroyed |= !mb.gameObject.m_Kept;
			s_Live.RemoveAll(mb => mb.m_Destroyed);
			Time.frameCount = 0;
			Time.time = 0;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Time.frameCount++;
				Time.time += DeltaTime;
				foreach (MonoBehaviour mb in s_Live.ToList().Where(Runs))
				{
					if (!mb.m_Started)
					{
						mb.m_Started = true;
						Call(mb, "Start");
					}
				}
				foreach (MonoBehaviour mb in s_Live.ToList().Where(Runs)) Call(mb, "Update");
				foreach (MonoBehaviour mb in s_Live.ToList().Where(Runs))
				{
					foreach (Coroutine co in mb.m_Coroutines.ToList())
					{
						if (co.WakeTime <= Time.time + 1e-5f && mb.m_Coroutines.Contains(co)) Advance(mb, co);
					}
				}
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.IsDestroyed && mb.m_Enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void Advance(MonoBehaviour mb, Coroutine co)
		{
			if (!co.Routine.MoveNext())
			{
				mb.m_Coroutines.Remove(co);
				return;
			}
			var wait = co.Routine.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, including a nested IEnumerator or
			// Coroutine, waits only one frame here. Unity waits until the nested routine finishes.
			co.WakeTime = Time.time + (wait != null ? wait.Seconds : DeltaTime);
		}

		internal static void Activate(GameObject go)
		{
			foreach (GameObject g in go.Tree().Where(g => g.activeInHierarchy))
			{
				foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>().ToList()) Wake(mb);
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.gameObject.activeInHierarchy) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				s_Live.Add(mb);
				Call(mb, "Awake");
			}
			if (mb.m_Enabled && !mb.m_OnEnabled && mb.gameObject.activeInHierarchy)
			{
				mb.m_OnEnabled = true;
				Call(mb, "OnEnable");
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (GameObject g in go.Tree().Where(g => g.activeInHierarchy))
			{
				foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>().ToList()) Disable(mb);
			}
		}

		internal static void Disable(MonoBehaviour mb, bool keepCoroutines = false)
		{
			if (!keepCoroutines) mb.m_Coroutines.Clear();
			if (mb.m_OnEnabled)
			{
				mb.m_OnEnabled = false;
				Call(mb, "OnDisable");
			}
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m != null && m.GetParameters().Length == 0) m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }

		public static float Angle(Vector2 from, Vector2 to)
		{
			double len = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (len < 1e-15) return 0;
			double cos = Math.Max(-1, Math.Min(1, (from.x * to.x + from.y * to.y) / len));
			return (float)(Math.Acos(cos) * 180 / Math.PI);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum CameraClearFlags { Skybox, Depth }

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		/// <summary>Nothing is rendered here: screen space is taken as world space.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class BoxCollider : Component { public Vector3 size; }

	public class ParticleSystem : Component { }

	public class Texture2D : Object
	{
		static int s_NextID = 1;
		readonly int m_ID = s_NextID++;
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Gives a running number from 1, not the graphics handle Unity returns.
		/// </summary>
		public int GetNativeTextureID() { return m_ID; }
	}

	public class Material : Object { public Texture2D mainTexture; }

	public class Mesh : Object { public Vector3[] vertices; }

	public class MeshFilter : Component { public Mesh mesh; }

	public enum LogType { Error, Warning, Log }

	public static class Debug
	{
		public static void Log(object message) { Send(message, LogType.Log); }
		public static void LogWarning(object message) { Send(message, LogType.Warning); }
		public static void LogError(object message) { Send(message, LogType.Error); }

		static void Send(object message, LogType type)
		{
			Application.LogCallback callback = Application.s_LogCallback;
			// Log lines go only to the registered callbacks; nothing is written to a console or
			// log file as in Unity.
			if (callback != null) callback(message == null ? "Null" : message.ToString(), Environment.StackTrace, type);
		}
	}

	public enum RuntimePlatform { OSXPlayer, OSXWebPlayer, WindowsWebPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		/// <summary>
		/// Holds every registered handler. Unity's RegisterLogCallback keeps only the latest one.
		/// </summary>
		internal static LogCallback s_LogCallback;

		/// <summary>
		/// Always reports Android, whatever the real platform, where Unity reports the platform it
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string dataPath = AppContext.BaseDirectory;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");

		/// <summary>Every callback given here receives each log line.</summary>
		public static void RegisterLogCallback(LogCallback handler) { s_LogCallback += handler; }
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Kept in a file under persistentDataPath, so values outlive the run as on a phone.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return s_Values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			// Every SetInt rewrites the file at once, whereas Unity writes PlayerPrefs to disk on
			// Save or on quit.
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>Forgets what was read, so the next read comes from the file as in a new run.</summary>
		public static void Reload() { s_Values = null; }
	}
}
