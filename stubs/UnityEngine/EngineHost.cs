// Stand-in for the Unity engine's player loop (the engine is not available here), and the static
// services the scripts call: Time, Input, Screen, Application, PlayerPrefs, Debug, AudioListener.
// EngineHost is the host-facing part: it runs frames, loads scenes through registered builders,
// feeds input and resets everything between tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host-facing: what the program hosting the scripts calls (Unity's own loop here).</summary>
	public static class EngineHost
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Component> s_components = new List<Component>();
		static readonly List<Object> s_destroyQueue = new List<Object>();
		static readonly Dictionary<int, Action> s_scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static bool s_loading;
		internal static int s_pendingLevel = -1;

		/// <summary>Length of one frame in seconds before Time.timeScale.</summary>
		public static float FrameTime = 1f / 45f;
		/// <summary>True once Application.Quit has run.</summary>
		public static bool Quitted { get; private set; }
		/// <summary>Every live object, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return s_objects.Where(o => o).ToArray(); } }

		public static void RegisterScene(int index, Action builder) { s_scenes[index] = builder; }

		/// <summary>Run by Reset, for the stand-ins that keep state of their own.</summary>
		public static event Action OnReset;

		/// <summary>Forgets every object, every PlayerPref and the static state, the stand-ins' too; scene builders stay.</summary>
		public static void Reset()
		{
			DestroyRoots(true);
			s_objects.Clear();
			s_components.Clear();
			s_destroyQueue.Clear();
			s_pendingLevel = -1;
			s_loading = false;
			Quitted = false;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			AudioListener.volume = 1;
			Application.loadedLevel = 0;
			Physics2D.Reset();
			Random.seed = 1;
			OnReset?.Invoke();
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad is destroyed, the
		/// builder runs, then its objects get Awake and OnEnable in creation order.</summary>
		public static void LoadScene(int index)
		{
			s_pendingLevel = -1;
			DestroyRoots(false);
			Application.loadedLevel = index;
			Action builder;
			if (!s_scenes.TryGetValue(index, out builder)) throw new ArgumentException("No scene " + index);
			Debug.Log("Loaded scene " + index);
			s_loading = true;
			try { builder(); }
			finally { s_loading = false; }
			foreach (Component c in s_components.ToArray())
				if (c && !c.m_awoken && c.gameObject.activeInHierarchy) Activate(c);
		}

		/// <summary>One frame: Start, physics and triggers, Update, LateUpdate, destroys, scene load.</summary>
		public static void RunFrame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Input.BeginFrame();
			StartPending();
			Physics2D.Step(Time.deltaTime);
			Each("Update");
			Each("LateUpdate");
			Input.EndFrame();
			foreach (Object o in s_destroyQueue.ToArray()) DestroyNow(o);
			s_destroyQueue.Clear();
			Prune();
			if (s_pendingLevel >= 0) LoadScene(s_pendingLevel);
		}

		/// <summary>Host input: the mouse (or touch) in screen pixels and its button.</summary>
		public static void SetMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void SetMouseButton(bool down) { Input.s_button = down; }
		/// <summary>The key counts as pressed down in the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.s_keys.Add(key); }

		/// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

		internal static void Quit()
		{
			Debug.Log("Application quit");
			Broadcast("OnApplicationQuit");
			DestroyRoots(true);
			Quitted = true;
		}

		/// <summary>Destroys every root object (and so its children), kept ones too when all.</summary>
		static void DestroyRoots(bool all)
		{
			foreach (GameObject go in s_objects.ToArray())
				if (go && go.transform.parent == null && (all || !go.m_keep)) DestroyNow(go);
			Prune();
		}

		internal static void Register(GameObject go) { s_objects.Add(go); }
		internal static void Register(Component c) { s_components.Add(c); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in new[] { typeof(Object).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("No component class " + name);
		}

		static void Broadcast(string message, params object[] args)
		{
			foreach (Component c in s_components.ToArray())
				if (c is MonoBehaviour && c && c.gameObject.activeInHierarchy) Send((MonoBehaviour)c, message, args);
		}

		/// <summary>Awake (once) and OnEnable, when the object is active in the hierarchy.</summary>
		internal static void Activate(Component c)
		{
			if (s_loading || !(c is MonoBehaviour)) return;
			MonoBehaviour mb = (MonoBehaviour)c;
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			if (mb && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}

		/// <summary>Called after an object's activeSelf or parent changed; was is its old activeInHierarchy.</summary>
		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (now == was) return;
			List<Component> list = new List<Component>();
			CollectChanged(go.transform, list, true);
			foreach (Component c in list)
			{
				if (!c || c.gameObject.activeInHierarchy != now) continue;
				if (now) Activate(c);
				else if (c is MonoBehaviour && c.m_awoken && ((MonoBehaviour)c).enabled) Send((MonoBehaviour)c, "OnDisable");
			}
		}
		static void CollectChanged(Transform t, List<Component> list, bool root)
		{
			if (!root && !t.gameObject.m_active) return;
			list.AddRange(t.gameObject.m_components);
			foreach (Transform child in t.m_children) CollectChanged(child, list, false);
		}

		internal static void QueueDestroy(Object o) { if (!s_destroyQueue.Contains(o)) s_destroyQueue.Add(o); }

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour && c.m_awoken && c.gameObject.activeInHierarchy && ((MonoBehaviour)c).enabled) Send((MonoBehaviour)c, "OnDisable");
				if (c is MonoBehaviour && c.m_awoken) Send((MonoBehaviour)c, "OnDestroy");
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
				return;
			}
			if (go.activeInHierarchy)
			{
				bool was = true;
				go.m_active = false;
				ActiveChanged(go, was);
			}
			DestroyTree(go.transform);
			if (go.transform.parent != null) go.transform.parent.m_children.Remove(go.transform);
		}
		static void DestroyTree(Transform t)
		{
			foreach (Transform child in t.m_children.ToArray()) DestroyTree(child);
			foreach (Component c in t.gameObject.m_components)
				if (c is MonoBehaviour && c.m_awoken && c) Send((MonoBehaviour)c, "OnDestroy");
			foreach (Component c in t.gameObject.m_components) c.m_destroyed = true;
			t.gameObject.m_destroyed = true;
		}

		static void Prune()
		{
			s_objects.RemoveAll(o => o.m_destroyed);
			s_components.RemoveAll(c => c.m_destroyed);
		}

		static bool Runs(Component c)
		{
			return c is MonoBehaviour && c && ((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy;
		}

		static void StartPending()
		{
			foreach (Component c in s_components.ToArray())
				if (Runs(c) && c.m_awoken && !c.m_started)
				{
					c.m_started = true;
					Send((MonoBehaviour)c, "Start");
				}
		}

		static void Each(string message)
		{
			foreach (Component c in s_components.ToArray())
			{
				if (Runs(c) && c.m_started) Send((MonoBehaviour)c, message);
			}
		}

		/// <summary>Calls the named method, private ones too; an exception is logged and the frame goes on.</summary>
		internal static bool Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), message);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(target, ps.Length == 0 ? null : args.Take(ps.Length).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + target.GetType().Name + "." + message + ")");
			}
			return true;
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (s_methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			s_methods[key] = m;
			return m;
		}

		internal static void SendTrigger(GameObject go, string message, Collider2D other)
		{
			foreach (Component c in go.m_components.ToArray())
				if (Runs(c)) Send((MonoBehaviour)c, message, other);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		C, E, Escape, N, R
	}

	public static class Input
	{
		internal static bool s_button, s_prevButton, s_down, s_up;
		internal static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_frameKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && s_button; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
		public static bool GetKeyDown(KeyCode key) { return s_frameKeys.Contains(key); }

		internal static void BeginFrame()
		{
			s_down = s_button && !s_prevButton;
			s_up = !s_button && s_prevButton;
			s_frameKeys.Clear();
			s_frameKeys.UnionWith(s_keys);
			s_keys.Clear();
		}
		internal static void EndFrame()
		{
			s_prevButton = s_button;
			s_down = s_up = false;
			s_frameKeys.Clear();
		}
		internal static void Reset()
		{
			s_button = s_prevButton = s_down = s_up = false;
			s_keys.Clear();
			s_frameKeys.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>Settable by the host (a device's screen in Unity).</summary>
		public static int width = 960, height = 640;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int targetFrameRate = -1;
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(int index) { EngineHost.s_pendingLevel = index; }
		/// <summary>Sends OnApplicationQuit, then destroys every object.</summary>
		public static void Quit() { EngineHost.Quit(); }
	}

	/// <summary>Saved settings, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> s_ints = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return s_ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { s_ints[key] = value; }
		public static bool HasKey(string key) { return s_ints.ContainsKey(key); }
		public static void DeleteAll() { s_ints.Clear(); }
		/// <summary>Host-facing: every saved key and value.</summary>
		public static IEnumerable<KeyValuePair<string, int>> All { get { return s_ints.ToArray(); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
