// Stand-in for the Unity engine's objects, their life cycle and the frame loop, so that the game's
// scripts run without Unity. Not the engine: no drawing, physics, sound output or animation curves
// but for an animator's turn.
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

		// As in Unity, a destroyed object is false as a bool and equal to null.
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

		/// <summary>
		/// The cast makes a component passed here throw, whereas Unity accepts a component and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		/// <summary>Copies a GameObject with its children and its components' field values; references
		/// inside the copied hierarchy point at the copies.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<object, object>();
			GameObject copy = ((GameObject)(object)original).Copy(original.name + "(Clone)", map);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						if (t != typeof(MonoBehaviour))
							foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							{
								object v = f.GetValue(from);
								// Every instance field of the component's own classes is copied,
								// private and unserialized ones too, while Unity copies only
								// serialized fields; the MonoBehaviour level is skipped, so a
								// copy's awoken, live and started flags start fresh.
								f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object m) ? m : v);
							}
			copy.transform.position = position;
			Engine.Wake(copy);
			return (T)(object)copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		/// <summary>Host's part: a prefab is an asset, outside the scene, that Instantiate copies.</summary>
		public bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			Engine.Wake(this);
			return c;
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && !c.destroyed);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Wake(this);
		}

		/// <summary>
		/// A method that no script defines is passed over silently, where Unity's default
		/// SendMessage logs an error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Copy(string copyName, Dictionary<object, object> map)
		{
			var copy = new GameObject(copyName) { active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.position = transform.position;
			foreach (Component c in components)
				if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(child.gameObject.name, map).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() where T : Component =>
			gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
	}

	public class Transform : Component
	{
		Vector3 pos;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent { get; private set; }

		/// <summary>World position; children follow their parent.</summary>
		public Vector3 position
		{
			get => pos;
			set
			{
				Vector3 d = value - pos;
				pos = value;
				foreach (Transform c in children) c.position += d;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			Engine.Wake(gameObject);
		}

		/// <summary>
		/// Only adds to eulerAngles: children are not swung round, unlike Unity's Rotate.
		/// </summary>
		public void Rotate(Vector3 eulers) => eulerAngles += eulers;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			double r = angle * Math.PI / 180;
			float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
			Vector3 v = pos - point;
			var cross = new Vector3(axis.y * v.z - axis.z * v.y, axis.z * v.x - axis.x * v.z, axis.x * v.y - axis.y * v.x);
			float dot = axis.x * v.x + axis.y * v.y + axis.z * v.z;
			// Children follow only by the shift in position; their angles and offsets are not
			// turned, unlike Unity, where they rotate with their parent.
			position = point + v * cos + cross * sin + axis * (dot * (1 - cos));
			eulerAngles += axis * angle;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				Changed();
			}
		}

		internal virtual void Changed() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		internal override void Changed() => Engine.Sync(this);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
		public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, null));
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		public readonly string menuItem;
		public ContextMenu(string itemName) { menuItem = itemName; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	/// <summary>
	/// The host's side of the engine: the scenes' objects, the life cycle calls and the frame.
	/// </summary>
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float until; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Animator animator, string[] methods, int frame)> clips = new List<(Animator, string[], int)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading, inFrame;
		internal static int frame;

		/// <summary>Runs one frame: Start and Update, the animators' turns, the clips' events, due
		/// Invokes, coroutines and Destroys, then a scene load asked for during the frame.</summary>
		public static void Frame(float deltaTime = 1 / 60f)
		{
			inFrame = true;
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<Component> components = objects.SelectMany(o => o.components).ToList();
			List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (b.live && !b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in behaviours)
				if (b.live && b.started) Call(b, "Update", null);
			foreach (Animator a in components.OfType<Animator>())
				if (a.turn != 0 && a.enabled && a.gameObject.activeInHierarchy)
					foreach (Transform child in a.transform.children) child.RotateAround(a.transform.position, new Vector3(0, 0, -1), a.turn * deltaTime);
			foreach (var c in clips.ToList())
				if (c.frame < frame && clips.Remove(c) && !c.animator.destroyed && c.animator.enabled)
					foreach (string m in c.methods) c.animator.gameObject.SendMessage(m);
			foreach (var i in invokes.ToList())
				if (i.due <= Time.time && invokes.Remove(i) && !i.owner.destroyed) Call(i.owner, i.method, null);
			foreach (Routine r in routines.ToList())
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && r.until <= Time.time) Step(r);
			foreach (var d in destroys.ToList())
				if (d.due <= Time.time && destroys.Remove(d)) Remove(d.obj);
			Input.down = false;
			inFrame = false;
			if (SceneManagement.SceneManager.pending >= 0) Load(SceneManagement.SceneManager.pending);
		}

		/// <summary>Starts the player anew: every object, kept ones too, is gone, and so are pending
		/// calls, saved preferences and cached ads.</summary>
		public static void Restart()
		{
			foreach (GameObject o in objects.ToList()) Remove(o);
			invokes.Clear();
			clips.Clear();
			routines.Clear();
			destroys.Clear();
			PlayerPrefs.values.Clear();
			ChartboostSDK.Chartboost.cached.Clear();
			Input.down = false;
		}

		internal static void Load(int index)
		{
			SceneManagement.SceneManager.pending = -1;
			foreach (GameObject o in objects.ToList())
			{
				Transform root = o.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(o);
			}
			loading = true;
			SceneManagement.SceneManager.scenes[index]();
			loading = false;
			SceneManagement.SceneManager.loadedScene = index;
			foreach (GameObject o in objects.ToList())
				if (o.transform.parent == null) Wake(o);
		}

		/// <summary>Brings each behaviour of the object and its children in line with its state:
		/// Awake when first active, OnEnable and OnDisable as it becomes, or stops being, active
		/// and enabled.</summary>
		internal static void Wake(GameObject go)
		{
			if (loading) return;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour m) Sync(m);
			foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static void Sync(MonoBehaviour m)
		{
			if (loading || m.destroyed) return;
			if (!m.awoken && m.gameObject.activeInHierarchy)
			{
				m.awoken = true;
				Call(m, "Awake", null);
			}
			bool on = m.enabled && m.gameObject.activeInHierarchy;
			if (on == m.live) return;
			m.live = on;
			Call(m, on ? "OnEnable" : "OnDisable", null);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
				foreach (Component c in go.components) Remove(c);
				go.destroyed = true;
				objects.Remove(go);
				go.transform.parent?.children.Remove(go.transform);
				return;
			}
			// Only OnDisable is called here; Unity would also send OnDestroy to a destroyed script
			// that has woken.
			if (obj is MonoBehaviour m && m.live)
			{
				m.live = false;
				Call(m, "OnDisable", null);
			}
			obj.destroyed = true;
		}

		/// <summary>Calls a method by name, public or not, with the value if it takes one.</summary>
		internal static object Call(object target, string name, object value)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return null;
			return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			// Anything yielded but WaitForSeconds resumes on the next frame, whereas Unity waits
			// for a yielded coroutine or request to finish.
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}
}
