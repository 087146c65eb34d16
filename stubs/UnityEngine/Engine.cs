// Stand-in for the Unity engine: the frame loop, scenes, time, input and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// the engine's own loop; the host registers the scenes in build order, then runs frames
	public static class Engine
	{
		public const float FrameTime = 1 / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int level, pending = -1;
		internal static AsyncOperation loading;
		internal static bool building;
		public static bool quit;

		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();
		public static string SceneName => scenes[level].name;

		// a fresh engine, as when the game is started
		public static void Reset()
		{
			objects.ToList().ForEach(DestroyNow);
			destroying.Clear(); coroutines.Clear(); scenes.Clear();
			pending = -1; level = 0; loading = null; quit = false;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Reset();
		}

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		// keeps a prefab out of the scene
		public static GameObject Prefab(GameObject go)
		{
			foreach (var t in go.transform.Hierarchy()) objects.Remove(t.gameObject);
			return go;
		}

		public static void Load(int index)
		{
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(go);
			level = index;
			pending = -1;
			loading = null;
			building = true;
			scenes[index].build();
			building = false;
		}

		static void DestroyNow(Object o)
		{
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)o;
			foreach (var t in go.transform.Hierarchy())
			{
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(x => x.destroyed = true);
				objects.Remove(t.gameObject);
			}
			go.transform.parent?.children.Remove(go.transform);
		}

		static List<Behaviour> Live() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components).OfType<Behaviour>().Where(b => !b.destroyed && !Dying(b)).ToList();

		static bool Dying(Component c) => destroying.Contains(c) || AncestorDying(c.transform);

		static bool AncestorDying(Transform t) => t != null && (destroying.Contains(t.gameObject) || AncestorDying(t.parent));

		internal static void Call(Behaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (m == null) return;
			var result = Invoke(m, b, null);
			(b as MonoBehaviour)?.Run(result);
		}

		// as Unity does, a script's exception is logged and the game goes on
		internal static object Invoke(MethodInfo m, Behaviour b, object[] args)
		{
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		public static void Frame()
		{
			// deltaTime is always a sixtieth of a second times timeScale here, while Unity
			// measures each real frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (loading != null)
			{
				loading.progress = Math.Min(1, loading.progress + 0.25f);
				if (loading.progress >= 1) pending = loading.level;
			}
			foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(r => r).ToList())
				body.Fall(Time.deltaTime);
			// Behaviours built with a scene first get Awake on the next Frame here, while Unity
			// calls it as the scene loads.
			foreach (var b in Live().Where(b => !b.awoken && !Dying(b))) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in Live().Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (var b in Live().Where(b => b.enabled && b.started)) Call(b, "Update");
			// A coroutine started by an Update in this frame is already in this list and, after
			// yield null, moves on at once; Unity resumes it only in the next frame.
			foreach (var r in coroutines.ToList())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { coroutines.Remove(r); continue; }
				if (r.Ready && !r.Step()) coroutines.Remove(r);
			}
			foreach (var b in Live().Where(b => b.enabled && b.started)) Call(b, "LateUpdate");
			Input.EndFrame();
			foreach (var o in destroying.ToList()) if (o) DestroyNow(o);
			destroying.Clear();
			if (pending >= 0) Load(pending);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel => Engine.level;
		public static void LoadLevel(int index) => Engine.pending = index;
		/// <summary>
		/// An unknown name gives index -1, so nothing loads and nothing is reported, whereas Unity
		/// logs an error.
		/// </summary>
		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));

		// the scene loads over a few frames, then at the end of the frame where the operation is done
		public static AsyncOperation LoadLevelAsync(string name) =>
			Engine.loading = new AsyncOperation { level = Engine.scenes.FindIndex(s => s.name == name) };

		public static void Quit() => Engine.quit = true;
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress;
		public bool isDone => progress >= 1;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public TouchPhase phase;
	}

	// what the host's player does: the mouse buttons (down on the first frame only) and one finger
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool[] held = new bool[3], down = new bool[3];
		static bool touching;
		static Touch touch;

		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => down[button];
		public static int touchCount => touching ? 1 : 0;
		/// <summary>
		/// The index is ignored and the one touch is always returned, even when touchCount is zero;
		/// Unity throws for an index out of range.
		/// </summary>
		public static Touch GetTouch(int index) => touch;

		public static void SetMouseButton(int button, bool pressed)
		{
			down[button] = pressed && !held[button];
			held[button] = pressed;
		}

		public static void SetTouch(bool pressed)
		{
			touch.phase = TouchPhase.Began;
			touching = pressed;
		}

		internal static void EndFrame()
		{
			down = new bool[3];
			touch.phase = TouchPhase.Stationary;
		}

		internal static void Reset()
		{
			held = new bool[3];
			touching = false;
			EndFrame();
		}
	}

	// in memory, for the run
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : string.Empty;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteKey(string key) => values.Remove(key);
		public static void DeleteAll() => values.Clear();
		public static void Save() { }
	}
}
