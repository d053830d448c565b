// Stand-in for the Unity 4 engine core (namespace UnityEngine): objects, components, the frame loop,
// coroutines, messages, scene loads. Only the members the game calls; the host (host/) drives it.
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
		string _name;
		public virtual string name { get { return _name ?? GetType().Name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override string ToString() { return name; }

		/// <summary>
		/// The delay t is ignored and the object goes at once, unlike Unity, which destroys it
		/// after t seconds at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj == null) return;
			if (obj is GameObject) Engine.DestroyGameObject((GameObject)obj);
			else if (obj is Component) Engine.DestroyComponent((Component)obj);
			else obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.persistent = true;
		}
		public static Object Instantiate(Object original)
		{
			// Only GameObjects and Components can be copied here; any other Object fails the cast,
			// unlike Unity, which copies it.
			GameObject go = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Engine.Clone(go);
			if (original is Component) return copy.GetComponents<Component>().First(c => c.GetType() == original.GetType());
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool persistent;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, before);
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var list = new List<T>();
			Engine.Walk(this, includeInactive, g => list.AddRange(g.components.OfType<T>()));
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogWarning("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>A path of names from a root, joined by '/'.</summary>
		public static GameObject Find(string path)
		{
			// A name without '/' matches roots only, unlike Unity, which finds an active object of
			// that name at any depth.
			foreach (GameObject root in Engine.roots.ToArray())
			{
				if (root.destroyed || !root.activeSelf) continue;
				string[] parts = path.Split('/');
				if (root.name != parts[0]) continue;
				Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject root in Engine.roots.ToArray())
				Engine.Walk(root, false, g => { if (g.tag == tag) list.Add(g); });
			return list.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : class { return _gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return _gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : class { return _gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _gameObject.SendMessage(methodName, value, options); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
				bool before = gameObject.activeInHierarchy;
				_parent = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
				Engine.ActiveChanged(gameObject, before);
			}
		}
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
		public Vector3 position
		{
			// Rotation is ignored, unlike Unity, which also rotates the offset by the parent's
			// rotation.
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		/// <summary>Finds a descendant by a path of child names joined by '/'.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour && gameObject != null && gameObject.activeInHierarchy && ((MonoBehaviour)this).awoken)
					Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogWarning("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.Start(this, (IEnumerator)m.Invoke(this, Engine.Args(m, value)), methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToList()) c.done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Func<bool> ready = () => true;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Only 0 or 1, unlike Unity, which reports progress in between.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// The engine's loop, driven by the host: Step runs one frame. SceneBuilder builds a scene's
	/// objects by name; Output receives every line the engine prints.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static string _pendingScene;
		static AsyncOperation _pendingOperation;
		public static Action<string> SceneBuilder = name => { };
		public static Action<string> Output = Console.WriteLine;

		public static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }

		/// <summary>Empties the world and the clock, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject r in roots.ToList()) DestroyGameObject(r);
			roots.Clear(); behaviours.Clear();
			_pendingScene = null; _pendingOperation = null;
			Time.time = 0; Time.frameCount = 0; Time.deltaTime = 0;
			Application.loadedLevelName = "";
			Input.Clear();
		}

		internal static AsyncOperation RequestLoad(string sceneName)
		{
			_pendingScene = sceneName;
			_pendingOperation = new AsyncOperation();
			return _pendingOperation;
		}

		/// <summary>Builds a scene at once: everything not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject r in roots.ToList()) if (!r.persistent) DestroyGameObject(r);
			Application.loadedLevelName = sceneName;
			Output("[scene] " + sceneName);
			SceneBuilder(sceneName);
			// The level index passed is always 0, unlike Unity, which passes the loaded scene's
			// index.
			Call(behaviours.ToList(), "OnLevelWasLoaded", 0);
		}

		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.frameCount++;
			if (_pendingScene != null)
			{
				string scene = _pendingScene; AsyncOperation op = _pendingOperation;
				_pendingScene = null;
				LoadScene(scene);
				op.isDone = true;
			}
			List<MonoBehaviour> live = behaviours.Where(Runs).ToList();
			foreach (MonoBehaviour b in live)
				if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
			// FixedUpdate runs exactly once per Step, unlike Unity, which runs it zero or more
			// times by its fixed timestep.
			foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "Update");
			foreach (MonoBehaviour b in behaviours.ToList())
				foreach (Coroutine c in b.coroutines.ToList()) Advance(c);
			foreach (MonoBehaviour b in live) if (Runs(b)) Call(b, "LateUpdate");
			behaviours.RemoveAll(b => b.destroyed);
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Calls a message method (any access level) on every live behaviour given.</summary>
		public static void Call(IEnumerable<MonoBehaviour> list, string method, params object[] args)
		{
			foreach (MonoBehaviour b in list) if (!b.destroyed) Call(b, method, args);
		}
		public static void CallAll(string method, params object[] args) { Call(behaviours.Where(Runs).ToList(), method, args); }

		internal static bool Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), method);
			if (m == null) return false;
			object r;
			try { r = m.Invoke(b, m.GetParameters().Length == 0 ? null : Args(m, args.Length > 0 ? args[0] : null)); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
			if (r is IEnumerator) Start(b, (IEnumerator)r, null);
			return true;
		}

		static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m;
			if (_methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 || x.Name == name && x.GetParameters().Skip(1).All(p => p.IsOptional))
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return _methods[(type, name)] = m;
		}
		internal static object[] Args(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			var args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = i == 0 && value != null ? value : ps[i].HasDefaultValue ? ps[i].DefaultValue
					: ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
			return args;
		}

		internal static bool Send(GameObject go, string method, object value)
		{
			bool found = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) found |= Call(b, method, value);
			return found;
		}

		internal static void Walk(GameObject go, bool includeInactive, Action<GameObject> action)
		{
			if (go.destroyed || (!includeInactive && !go.activeSelf)) return;
			action(go);
			foreach (Transform c in go.transform.children.ToList()) Walk(c.gameObject, includeInactive, action);
		}

		internal static void Added(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (c.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool now = go.activeInHierarchy;
			if (before == now) return;
			var list = new List<MonoBehaviour>();
			Walk(go, false, g => list.AddRange(g.components.OfType<MonoBehaviour>()));
			if (!now)
			{
				Walk(go, true, g => list.AddRange(g.components.OfType<MonoBehaviour>()));
				foreach (MonoBehaviour b in list.Distinct().ToList())
				{
					b.StopAllCoroutines();
					if (b.awoken && b.enabled && !b.destroyed) Call(b, "OnDisable");
				}
			}
			else foreach (MonoBehaviour b in list) if (!b.destroyed) Wake(b);
		}

		internal static void DestroyGameObject(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform c in go.transform.children.ToList()) DestroyGameObject(c.gameObject);
			foreach (Component c in go.components.ToList()) DestroyComponent(c);
			go.destroyed = true;
			if (go.transform.parent != null && !go.transform.parent.destroyed) go.transform.parent.children.Remove(go.transform);
			roots.Remove(go);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			var b = c as MonoBehaviour;
			if (b != null)
			{
				b.StopAllCoroutines();
				// Only OnDestroy is sent, unlike Unity, which first sends OnDisable to an enabled
				// behaviour on an active object.
				if (b.awoken) Call(b, "OnDestroy");
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push(routine);
			owner.coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			while (!c.done && !c.owner.destroyed && c.ready())
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				int frame = Time.frameCount;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); c.ready = () => true; continue; }
				if (y is WaitForSeconds) { float until = Time.time + ((WaitForSeconds)y).seconds - 0.0001f; c.ready = () => Time.time >= until; }
				else if (y is Coroutine) { var w = (Coroutine)y; c.ready = () => w.done; }
				else if (y is AsyncOperation) { var w = (AsyncOperation)y; c.ready = () => w.isDone; }
				else if (y is WWW) { var w = (WWW)y; c.ready = () => w.isDone; }
				else c.ready = () => Time.frameCount > frame;
				break;
			}
			if (c.done || c.owner.destroyed) { c.done = true; c.owner.coroutines.Remove(c); }
		}

		/// <summary>Copies a hierarchy; references inside it are pointed at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(original, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy)
				Walk(copy, false, g => { foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed) Wake(b); });
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, active = src.active };
			map[src] = go; map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			if (parent != null) { roots.Remove(go); go.transform.parent = parent; }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				if (n is MonoBehaviour) behaviours.Add((MonoBehaviour)n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			// Every field is copied, private and non-serialized ones too, unlike Unity's
			// Instantiate, which copies only serialized fields.
			for (Type t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null) return null;
			if (map.TryGetValue(v, out m)) return m;
			// Arrays of value types are returned as they are, so the copy shares them with the
			// original, unlike Unity, which gives each copy its own.
			if (v is Array && !v.GetType().GetElementType().IsValueType)
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType && !(v is Array))
			{
				var l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) l.Add(Remap(o, map));
				return l;
			}
			return v;
		}
	}
}
