// Stand-in for the Unity engine (UnityEngine), which can't be had here: a plain engine that runs the
// game's scripts frame by frame and draws nothing. Objects, components, messages, Invoke, coroutines,
// sphere triggers and scene loading; the host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Engine.Clone(source);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Awaken(clone);
			return original is Component ? clone.GetComponent(original.GetType()) : clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!(obj is null)) Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.clock + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target is Component c ? c.gameObject : (GameObject)target).kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Live().SelectMany(g => g.components).FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.scene.Add(this);
		}

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that no object carries gives an empty array in this stub, unlike Unity, which
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed)
				.Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (Engine.scene.Contains(this)) Engine.Wake(component);
			return component;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		internal virtual Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled calls neither OnEnable nor OnDisable in this stub, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>(this, new KeyValuePair<string, double>(methodName, Time.clock + time)));
		}

		// The routine runs to its first yield at once, then one step each frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
			return new Coroutine();
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine { }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			// Only the parent's position is added here; Unity also applies the parent's rotation
			// and scale.
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (!(parentTransform is null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!(value is null)) value.children.Add(this);
				position = world;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// A plain linear mapping around the camera's position; each call is the inverse of the other.
	public class Camera : Behaviour
	{
		const float Span = 20f;

		/// <summary>
		/// Unlike a Unity camera, this ignores rotation, field of view and screen size: 20 world
		/// units across always fill the viewport.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Span + 0.5f, (p.y - c.y) / Span + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3((v.x - 0.5f) * Span + c.x, (v.y - 0.5f) * Span + c.y, v.z + c.z);
		}
	}

	// Device stand-ins: they play and draw nothing but keep what is playing.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip lastOneShot;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
	}

	/// <summary>
	/// The host's side of the engine: scene builders, the frame loop and what the device printed.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, double>>>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static string levelToLoad;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static HashSet<KeyValuePair<SphereCollider, SphereCollider>> touching = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();

		public const float FrameTime = 1f / 30f;
		public static string LoadedScene { get; private set; }
		public static readonly List<string> Said = new List<string>();

		public static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed); }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>An object kept out of the scene, for Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Prints what the device or the engine did, and keeps it.</summary>
		public static void Say(string line)
		{
			Said.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>An empty scene, empty PlayerPrefs and the clock at 0.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToList()) Kill(go);
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			Said.Clear();
			levelToLoad = null;
			Time.clock = 0;
			Input.touches = new Touch[0];
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Destroys every object not kept with DontDestroyOnLoad and builds the named scene.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in scene.ToList()) if (!go.kept) Kill(go);
			LoadedScene = name;
			builders[name]();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += FrameTime) Frame(FrameTime);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.clock += deltaTime;
			// Start runs here for every behaviour not yet started, even a disabled one, unlike
			// Unity, which waits until the script is enabled.
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
				if (b.enabled && !b.destroyed) Call(b, "Update", null);
			foreach (var invoke in invokes.Where(i => i.Value.Value <= Time.clock + 0.0001).ToList())
			{
				invokes.Remove(invoke);
				if (!invoke.Key.destroyed) Call(invoke.Key, invoke.Value.Key, null);
			}
			// Each routine steps once per frame whatever it yielded, unlike Unity, where a yielded
			// wait instruction holds the routine until that wait is over.
			foreach (var routine in coroutines.ToList())
				if (routine.Key.destroyed || !routine.Value.MoveNext()) coroutines.Remove(routine);
			Triggers();
			foreach (MonoBehaviour b in Behaviours().ToList()) if (!b.destroyed) Call(b, "OnGUI", null);
			foreach (var due in destroyQueue.Where(d => d.Value <= Time.clock + 0.0001).ToList())
			{
				destroyQueue.Remove(due);
				Kill(due.Key);
			}
			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				LoadScene(level);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()); }

		// Each pair of spheres that overlap gets Enter on its first frame, Stay after, Exit when they part
		// (a destroyed one has parted).
		static void Triggers()
		{
			// Any two overlapping spheres get trigger messages here, with no isTrigger flag and no
			// Rigidbody, both of which Unity requires.
			List<SphereCollider> spheres = Live().SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
			var now = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();
			for (int i = 0; i < spheres.Count; i++)
				for (int j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					var pair = new KeyValuePair<SphereCollider, SphereCollider>(a, b);
					now.Add(pair);
					string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					Deliver(a.gameObject, message, b);
					Deliver(b.gameObject, message, a);
				}
			foreach (var pair in touching.Where(p => !now.Contains(p)))
			{
				if (!pair.Key.gameObject.destroyed) Deliver(pair.Key.gameObject, "OnTriggerExit", pair.Value);
				if (!pair.Value.gameObject.destroyed) Deliver(pair.Value.gameObject, "OnTriggerExit", pair.Key);
			}
			touching = now;
		}

		internal static bool Deliver(GameObject target, string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && Call(b, methodName, value)) received = true;
			return received;
		}

		// Calls a public or private method by name, with the value when it takes one.
		static bool Call(MonoBehaviour target, string methodName, object value)
		{
			var key = new KeyValuePair<Type, string>(target.GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length < 2);
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static GameObject Clone(GameObject source)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			return copy;
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Wake(c);
			foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			Call(b, "Awake", null);
			if (!b.destroyed) Call(b, "OnEnable", null);
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				if (!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
				scene.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}
	}
}
