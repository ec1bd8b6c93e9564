// Stand-in for the Unity engine, which does not run here: its object model (Object, GameObject,
// Component, Transform, Behaviour, MonoBehaviour) and the player loop that sends the scripts their
// messages. Only what src/ and start/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Copies a GameObject with its children and components; references inside the copy point at
		/// the copy's own parts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			// Unlike Unity, this stub ignores the rotation argument and accepts only a GameObject:
			// passing a component throws an InvalidCastException, where Unity would clone its
			// object.
			GameObject copy = ((GameObject)original).Copy(null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			copy.transform.position = position;
			if (copy.activeSelf)
				Engine.Enable(copy, true);
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Array array)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Remap(array.GetValue(i), map), i);
				return array;
			}
			return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
		}

		/// <summary>
		/// Unlike Unity, this stub takes only a GameObject, and destruction, even at t 0, waits for
		/// the timer pass of the next Step. Unity removes a component alone and destroys at the end
		/// of the current frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.Later(t, null, null, () => Engine.Kill((GameObject)obj));
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!Engine.building && activeInHierarchy != was)
				Engine.Enable(this, value);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.building && activeInHierarchy)
				Engine.Wake(c, true);
			return c;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			foreach (Component c in components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(g.transform, map);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		internal Vector3 eulerAngles;

		public Vector3 position
		{
			// World position here is only the sum of local offsets. Unlike Unity, the parent's
			// rotation and scale play no part.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>
		/// A new parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keep = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keep;
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.Later(time, this, methodName, () => Engine.Send(this, methodName));

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Later(time, this, methodName, () => Engine.Send(this, methodName), repeatRate);

		public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Advance(r);
		}

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>
	/// The player loop: the scene list, one fixed frame at a time, timers, coroutines, triggers and
	/// scene loading.
	/// </summary>
	public static class Engine
	{
		public class Timer { public float due, repeat; public MonoBehaviour owner; public string method; public Action act; }
		public class Routine { public MonoBehaviour owner; public IEnumerator steps; public float due; }

		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Timer> timers = new List<Timer>();
		public static List<Routine> routines = new List<Routine>();
		public static int loadedLevel;
		public static int? pendingLevel;
		public static bool building, quit;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Builds the scene's objects, then wakes them all.
		/// </summary>
		public static void Load(int index)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			timers.Clear();
			routines.Clear();
			touching.Clear();
			loadedLevel = index;
			pendingLevel = null;
			building = true;
			scenes[index].build();
			building = false;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && g.activeSelf).ToList())
				Enable(g, true);
		}

		public static void Step()
		{
			// Each Step is a fixed 1/60 s frame scaled by timeScale, not measured time as in
			// Unity.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live(false))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (Timer t in timers.Where(t => t.due <= Time.time).ToList())
			{
				if (!timers.Contains(t))
					continue;
				if (t.repeat > 0)
					t.due += t.repeat;
				else
					timers.Remove(t);
				if (t.owner == null || t.owner.gameObject)
					t.act();
			}
			foreach (MonoBehaviour b in Live(true))
				Send(b, "Update");
			foreach (Routine r in routines.Where(r => r.due <= Time.time).ToList())
				if (r.owner.gameObject && r.owner.gameObject.activeInHierarchy)
					Advance(r);
				else
					routines.Remove(r);
			foreach (MonoBehaviour b in Live(true))
				Send(b, "LateUpdate");
			// Triggers are checked after LateUpdate here, whereas Unity sends them in its physics
			// step before Update.
			Collide();
			Input.key = null;
			if (pendingLevel != null)
				Load(pendingLevel.Value);
		}

		static IEnumerable<MonoBehaviour> Live(bool started) => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()
			.Where(b => b.started == started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

		/// <summary>
		/// Sends OnTriggerEnter to both objects' scripts when two active colliders, one a trigger,
		/// begin to overlap.
		/// </summary>
		static void Collide()
		{
			var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Overlap uses boxes that ignore rotation, and only OnTriggerEnter is sent.
					// Unity also sends OnTriggerStay and OnTriggerExit.
					if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
							Send(s, "OnTriggerEnter", b);
					foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
							Send(s, "OnTriggerEnter", a);
				}
			touching = now;
		}

		/// <summary>
		/// Awake when an object first becomes active, then OnEnable; OnDisable when it goes inactive.
		/// </summary>
		internal static void Enable(GameObject g, bool on)
		{
			foreach (Component c in g.components.ToList())
				Wake(c, on);
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf)
					Enable(child.gameObject, on);
		}

		internal static void Wake(Component c, bool on)
		{
			if (!(c is Behaviour b))
				return;
			if (on && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled)
				Send(b, on ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Calls a script's method by name, whatever its access; a script without it is skipped.
		/// </summary>
		public static void Send(Component c, string name, params object[] args)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a is Collider ? typeof(Collider) : a.GetType()).ToArray(), null);
			try
			{
				m?.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void Later(float delay, MonoBehaviour owner, string method, Action act, float repeat = 0) =>
			timers.Add(new Timer { due = Time.time + delay, repeat = repeat, owner = owner, method = method, act = act });

		internal static void Advance(Routine r)
		{
			if (r.steps.MoveNext())
				r.due = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			else
				routines.Remove(r);
		}

		internal static void Kill(GameObject g)
		{
			if (g.destroyed)
				return;
			g.transform.parent = null;
			Remove(g);
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
			g.transform.children.ForEach(c => Remove(c.gameObject));
		}
	}
}
