// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		// takes effect at the end of the frame
		public static void Destroy(Object o)
		{
			if (o) Engine.destroying.Add(o);
		}

		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Components copy their awoken and started flags, so a clone of a live object never
			// gets Awake or Start, and a prefab's clone waits for the next Frame; Unity calls
			// Awake inside Instantiate and Start before the clone's first Update.
			var clone = Clone((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject original, Transform parent)
		{
			var go = new GameObject(original.name) { tag = original.tag, active = original.active };
			go.components.Clear();
			foreach (var c in original.components)
			{
				// References to objects within the copied hierarchy still point at the original
				// here, while Unity redirects them to the clone's matching parts.
				var copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform = (Transform)go.components[0];
			go.transform.children = new List<Transform>();
			go.transform.SetParentRaw(parent);
			foreach (var child in original.transform.children) Clone(child.gameObject, go.transform);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && !c.destroyed);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && c is Behaviour b)	// added by a script: awake at once
			{
				b.awoken = true;
				Engine.Call(b, "Awake");
			}
			return c;
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// A tag that was never defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.Where(o => o.tag == tag && !o.destroyed && o.activeInHierarchy).ToArray();

		// calls the method of that name on every script of this object; one that returns IEnumerator runs as a coroutine
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				var m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
				if (m == null || b.destroyed) continue;
				received = true;
				b.Run(Engine.Invoke(m, b, args));
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		// the clone's own copy, for Instantiate
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Coroutine { owner = this, routine = routine };
			if (r.Step()) Engine.coroutines.Add(r);
			return r;
		}

		internal void Run(object result)
		{
			if (result is IEnumerator routine) StartCoroutine(routine);
		}

		public static void print(object message) => Console.Error.WriteLine(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float until;

		internal bool Ready => routine.Current switch
		{
			WaitForSeconds _ => Time.time >= until,
			AsyncOperation a => a.isDone,
			_ => true,
		};

		// runs to the next yield; false once the routine is over
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			if (routine.Current is WaitForSeconds w) until = Time.time + w.seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
