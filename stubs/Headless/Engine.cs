// The stand-in engine that does Unity's part headless: one virtual clock, the frame loop
// (Start, Update, coroutines, tweens, animator events, deferred Destroy, scene loads), object
// registry, prefab and scene-object building, assets from Resources, input injection, logs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Headless
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances the clock by exactly 1/30 s, so 30 Steps make one second; Unity's
		/// Time.deltaTime varies with real frame time.
		/// </summary>
		internal const float DeltaTime = 1f / 30f;
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static int frame;
		internal static double clock;
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static int deferDepth;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(double due, Animator animator, string method)> animatorEvents = new List<(double, Animator, string)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static string pendingScene;
		static readonly Dictionary<(Type, string), int> arrayLengths = new Dictionary<(Type, string), int>();
		static readonly Dictionary<string, (float delay, string method)[]> animations = new Dictionary<string, (float, string)[]>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<Type> neverAutoAdd = new HashSet<Type>();
		static readonly Dictionary<Type, Action<Component>> prefabParts = new Dictionary<Type, Action<Component>>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static Dictionary<string, Type> behaviourTypes;
		static Camera camera;

		internal static Vector3 mouse;
		internal static bool mouseDownNow, mouseUpNow;
		internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		static bool mouseDownNext, mouseUpNext;
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();

		// ---- host API ----

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void Boot(string firstScene)
		{
			pendingScene = null;
			LoadScene(firstScene);
		}

		public static string ActiveScene { get; private set; }

		/// <summary>Live root objects (DontDestroyOnLoad ones too), in sibling order.</summary>
		public static IEnumerable<GameObject> Roots
		{
			get { return roots.Select(t => t.gameObject).Where(g => !g.destroyed).ToList(); }
		}

		public static bool IsIdle
		{
			get
			{
				return coroutines.All(c => c.done) && Tweens.all.Count == 0 && animatorEvents.Count == 0
					&& pendingScene == null && destroyQueue.Count == 0
					&& !objects.Any(g => g.activeInHierarchy && g.components.Any(c => c.awoken && !c.started && (!(c is Behaviour b) || b.enabled)));
			}
		}

		public static void SetArrayLength(Type component, string field, int length)
		{
			arrayLengths[(component, field)] = length;
		}

		public static void SetAnimatorEvents(string state, params (float delay, string method)[] events)
		{
			animations[state] = events;
		}

		public static void NeverAutoAdd(params Type[] types)
		{
			neverAutoAdd.UnionWith(types);
		}

		/// <summary>Parts of a prefab that no inspector field names (a child carrying another
		/// component): build runs on each live instance of the prefab with this component.</summary>
		public static void SetPrefabParts(Type component, Action<Component> build)
		{
			prefabParts[component] = build;
		}

		/// <summary>Marks a scene object (and its children) as built from assets: its null
		/// inspector fields get placeholder children, and GetComponent adds what is missing.</summary>
		public static GameObject Build(GameObject go)
		{
			Deferred(() => MarkBuilt(go.transform));
			return go;
		}

		static void MarkBuilt(Transform t)
		{
			t.gameObject.built = true;
			foreach (var c in t.gameObject.components.ToArray())
				Fill(c, 0);
			foreach (var child in t.children.ToArray())
				MarkBuilt(child);
		}

		public static void SetMouse(Vector3 pos)
		{
			mouse = pos;
		}

		public static void MouseDown()
		{
			mouseDownNext = true;
		}

		public static void MouseUp()
		{
			mouseUpNext = true;
		}

		public static void PressKey(KeyCode key)
		{
			keysNext.Add(key);
		}

		/// <summary>One frame of 1/30 s on the virtual clock.</summary>
		public static void Step()
		{
			frame++;
			clock = frame * (double)DeltaTime;
			mouseDownNow = mouseDownNext;
			mouseUpNow = mouseUpNext;
			mouseDownNext = mouseUpNext = false;
			keysNow = keysNext;
			keysNext = new HashSet<KeyCode>();

			// A frame here calls Start and Update only; Unity's frame also runs FixedUpdate and
			// LateUpdate.
			foreach (var c in ActiveComponents())
				if (c.awoken && !c.started && !c.destroyed && (!(c is Behaviour b) || b.enabled))
				{
					c.started = true;
					Call(c, "Start");
				}
			foreach (var c in ActiveComponents())
				if (c.started && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
					Call(c, "Update");
			foreach (var co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.host == null || !co.host.gameObject.activeInHierarchy)
					co.done = true;
				else if (frame >= co.resumeFrame && clock >= co.resumeAt - 1e-6)
					Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
			Tweens.Advance(DeltaTime);
			foreach (var e in animatorEvents.Where(e => e.due <= clock + 1e-6).ToList())
			{
				animatorEvents.Remove(e);
				if (e.animator == null)
					continue;
				foreach (var c in e.animator.gameObject.components.ToArray())
					Call(c, e.method);
			}
			Drain(destroyQueue, DestroyNow);
			if (pendingScene != null)
			{
				var name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
			mouseDownNow = mouseUpNow = false;
			keysNow = new HashSet<KeyCode>();
		}

		/// <summary>For tests: destroys everything (DontDestroyOnLoad too), resets clock, input,
		/// Random's seed and log subscribers. Registered scenes and declarations stay.</summary>
		public static void Reset()
		{
			foreach (var t in roots.ToArray())
				DestroyNow(t.gameObject);
			roots.Clear();
			objects.Clear();
			destroyQueue.Clear();
			pendingAwake.Clear();
			deferDepth = 0;
			coroutines.Clear();
			animatorEvents.Clear();
			Tweens.all.Clear();
			assets.Clear();
			pendingScene = null;
			ActiveScene = null;
			camera = null;
			frame = 0;
			clock = 0;
			mouse = Vector3.zero;
			mouseDownNow = mouseUpNow = mouseDownNext = mouseUpNext = false;
			keysNow = new HashSet<KeyCode>();
			keysNext = new HashSet<KeyCode>();
			UnityEngine.Random.InitState(0);
			Application.ClearLogSubscribers();
		}

		// ---- scenes ----

		internal static void RequestScene(string name)
		{
			if (Known(name))
				pendingScene = name;
		}

		static bool Known(string name)
		{
			if (!scenes.ContainsKey(name))
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return scenes.ContainsKey(name);
		}

		static void LoadScene(string name)
		{
			if (!Known(name))
				return;
			foreach (var t in roots.ToArray())
				if (!t.gameObject.dontDestroy)
					DestroyNow(t.gameObject);
			ActiveScene = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			Deferred(() =>
			{
				try
				{
					scenes[name]();
				}
				catch (Exception e)
				{
					Report(e);
				}
			});
		}

		// ---- objects and components ----

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			roots.Add(go.transform);
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(g => !g.destroyed);
		}

		static List<Component> ActiveComponents()
		{
			var list = new List<Component>();
			foreach (var g in objects)
				if (!g.destroyed && g.activeInHierarchy)
					list.AddRange(g.components);
			return list;
		}

		internal static GameObject Find(string name)
		{
			// Compares the whole name, so a name containing '/' is not read as a hierarchy path
			// the way Unity's GameObject.Find reads it.
			return objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);
		}

		internal static Component AddComponent(GameObject go, Type type, bool fill)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!go.components.Any(c => r.m_Type0.IsInstanceOfType(c)))
					AddComponent(go, r.m_Type0, fill);
			var comp = (Component)Activator.CreateInstance(type, true);
			comp.gameObject = go;
			go.components.Add(comp);
			Deferred(() =>
			{
				if (fill)
					Fill(comp, 0);
				if (go.registered)
					pendingAwake.Add(comp);
			});
			return comp;
		}

		internal static Component AutoAdd(GameObject go, Type type)
		{
			if (!go.built || go.destroyed || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type) || Never(type))
				return null;
			return AddComponent(go, type, true);
		}

		static bool Never(Type type)
		{
			return neverAutoAdd.Any(t => t.IsAssignableFrom(type));
		}

		// Runs work with Awake held back, then (outermost only) wakes all it added: as in Unity, a
		// scene's or a prefab's Awakes come after all of its objects exist.
		static void Deferred(Action work)
		{
			deferDepth++;
			try
			{
				work();
			}
			finally
			{
				if (--deferDepth == 0)
					Drain(pendingAwake, Awake);
			}
		}

		// Handles a queue until it stays empty (handling may queue more).
		static void Drain<T>(List<T> queue, Action<T> handle)
		{
			while (queue.Count > 0)
			{
				var list = queue.ToArray();
				queue.Clear();
				foreach (var item in list)
					handle(item);
			}
		}

		static void Awake(Component c)
		{
			if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy)
				return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (!go.registered)
				return;
			if (go.activeInHierarchy)
				Deferred(() => Collect(go.transform, pendingAwake));
			else
				foreach (var co in coroutines)
					if (co.host == null || !co.host.gameObject.activeInHierarchy)
						co.done = true;
		}

		static void Collect(Transform t, List<Component> list)
		{
			list.AddRange(t.gameObject.components.Where(c => !c.awoken));
			foreach (var child in t.children)
				Collect(child, list);
		}

		// Inspector fields of a built component: null component/GameObject fields get a child
		// named after the field, arrays and empty lists the declared length, strings "".
		static void Fill(Component c, int depth)
		{
			if (depth > 3 || c is Transform)
				return;
			for (var type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (var f in type.GetFields(Members))
				{
					var ft = f.FieldType;
					bool isList = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
					var value = f.GetValue(c);
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(HideInInspector))
						|| value != null && !(isList && ((IList)value).Count == 0))
						continue;
					arrayLengths.TryGetValue((c.GetType(), f.Name), out int n);
					for (var b = type; n == 0 && b != null; b = b.BaseType)
						arrayLengths.TryGetValue((b, f.Name), out n);
					if (ft == typeof(string))
						f.SetValue(c, "");
					else if (ft.IsArray)
					{
						var array = Array.CreateInstance(ft.GetElementType(), n);
						for (int i = 0; i < n && Fillable(ft.GetElementType()); i++)
							array.SetValue(Child(c, f.Name + i, ft.GetElementType(), depth), i);
						f.SetValue(c, array);
					}
					else if (isList)
					{
						var list = (IList)(value ?? Activator.CreateInstance(ft));
						for (int i = 0; i < n && Fillable(ft.GetGenericArguments()[0]); i++)
							list.Add(Child(c, f.Name + i, ft.GetGenericArguments()[0], depth));
						f.SetValue(c, list);
					}
					else if (Fillable(ft))
						f.SetValue(c, Child(c, f.Name, ft, depth));
				}
		}

		static bool Fillable(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !Never(t);
		}

		static object Child(Component owner, string name, Type type, int depth)
		{
			var go = new GameObject(name, owner.gameObject.registered) { built = true };
			go.transform.SetParent(owner.transform, false);
			if (type == typeof(GameObject))
				return go;
			if (typeof(Transform).IsAssignableFrom(type))
				return go.transform;
			var comp = AddComponent(go, type, false);
			Fill(comp, depth + 1);
			return comp;
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original)
		{
			var source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the same object,
			// not a copy; Unity's Instantiate clones a ScriptableObject or other asset too.
			if (source == null)
				return original;
			var map = new Dictionary<Object, Object>();
			Deferred(() =>
			{
				GameObject clone;
				if (source.prefabPath != null)
				{
					clone = BuildPrefab(source.prefabPath, true);
					map[source] = clone;
					foreach (var c in source.components)
						map[c] = clone.components.FirstOrDefault(k => k.GetType() == c.GetType());
				}
				else
				{
					clone = Clone(source, map);
					foreach (var pair in map)
						if (pair.Key is Component c)
							CopyFields(c, (Component)pair.Value, map);
				}
				clone.name = source.name + "(Clone)";
			});
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { built = source.built, tag = source.tag };
			map[source] = go;
			var t = (RectTransform)go.transform;
			var s = (RectTransform)source.transform;
			// Only local position, rotation, scale, sizeDelta and pivot are carried over; Unity's
			// Instantiate copies the whole RectTransform, anchors and offsets included.
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			t.sizeDelta = s.sizeDelta;
			t.pivot = s.pivot;
			map[s] = t;
			if (!source.activeSelf)
				go.SetActive(false);
			foreach (var c in source.components)
				if (!(c is Transform))
					map[c] = go.components.FirstOrDefault(k => k.GetType() == c.GetType() && !map.ContainsValue(k)) ?? AddComponent(go, c.GetType(), false);
			foreach (var child in source.transform.children)
				Clone(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
				return;
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
			for (var type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
			{
				foreach (var f in type.GetFields(Members))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
						f.SetValue(to, Remap(f.GetValue(from), map));
				if (type.Assembly == typeof(Engine).Assembly)
					foreach (var p in type.GetProperties(Members))
						if (p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
							&& (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || typeof(Object).IsAssignableFrom(p.PropertyType)))
							p.SetValue(to, Remap(p.GetValue(from), map));
			}
		}

		/// <summary>
		/// Only Object references and arrays of Objects are remapped or copied; any other reference
		/// value, such as a List or a serializable class, ends up shared by original and clone,
		/// where Unity's Instantiate gives the clone its own copy.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var mapped))
				return mapped;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj)
		{
			// A Transform is skipped without a message here; Unity logs an error when asked to
			// destroy one.
			if ((object)obj != null && !obj.destroyed && !(obj is Transform) && !destroyQueue.Contains(obj))
				destroyQueue.Add(obj);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				// Only OnDestroy is called on the way out; Unity calls OnDisable on active,
				// enabled behaviours before it.
				foreach (var c in go.components.ToArray())
					if (c.awoken)
						Call(c, "OnDestroy");
				foreach (var child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				go.destroyed = true;
				foreach (var c in go.components)
					c.destroyed = true;
				if (go.transform._parent != null)
					go.transform._parent.children.Remove(go.transform);
				else
					roots.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c.awoken)
					Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		// ---- magic methods ----

		// Calls a parameterless method of the component's class or a base class below Component,
		// public or not, as Unity calls magic methods and animation events.
		static void Call(Component c, string name)
		{
			var type = c.GetType();
			if (!methods.TryGetValue((type, name), out var m))
			{
				for (var k = type; m == null && k != typeof(Component); k = k.BaseType)
					m = k.GetMethod(name, Members, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null)
				return;
			try
			{
				if (m.Invoke(c, null) is IEnumerator e && c is MonoBehaviour mb)
					mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour host, IEnumerator routine)
		{
			if (!host.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + host.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { host = host, root = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutine(MonoBehaviour host, IEnumerator routine)
		{
			foreach (var co in coroutines)
				if (co.host == host && co.root == routine)
					co.done = true;
		}

		static void Advance(Coroutine co)
		{
			while (true)
			{
				var e = co.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception ex)
				{
					co.done = true;
					Report(ex);
					return;
				}
				if (co.done)
					return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0)
					{
						co.done = true;
						return;
					}
					continue;
				}
				if (e.Current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.resumeFrame = frame + 1;
				co.resumeAt = e.Current is WaitForSeconds w ? clock + w.seconds : 0;
				return;
			}
		}

		// ---- animator ----

		internal static void PlayAnimation(Animator animator, string state)
		{
			StopAnimation(animator);
			if (animations.TryGetValue(state, out var events))
				foreach (var (delay, method) in events)
					animatorEvents.Add((clock + delay, animator, method));
		}

		internal static void StopAnimation(Animator animator)
		{
			animatorEvents.RemoveAll(e => ReferenceEquals(e.animator, animator));
		}

		// ---- camera ----

		internal static Camera MainCamera()
		{
			if (camera != null && camera.gameObject.activeInHierarchy)
				return camera;
			foreach (var g in Live())
				if (g.activeInHierarchy && g.tag == "MainCamera" && g.components.OfType<Camera>().FirstOrDefault() is Camera found)
					return camera = found;
			// When no active object tagged MainCamera has a Camera, one is created at (0, 0, -10)
			// and kept; Unity's Camera.main returns null instead.
			var go = new GameObject("Main Camera") { tag = "MainCamera" };
			go.transform.position = new Vector3(0, 0, -10);
			return camera = go.AddComponent<Camera>();
		}

		// ---- assets ----

		internal static Object LoadAsset(Type type, string path)
		{
			var key = type.Name + ":" + path.ToLowerInvariant();
			if (assets.TryGetValue(key, out var asset))
				return asset;
			var name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(TextAsset))
			{
				var file = FindFile(path);
				asset = file == null ? null : new TextAsset(File.ReadAllText(file)) { name = name };
			}
			else if (type == typeof(GameObject))
			{
				// A GameObject path always gives a prefab, a blank one when no behaviour type
				// matches, where Unity's Resources.Load returns null for a path with no asset.
				var go = BuildPrefab(path, false);
				go.prefabPath = path;
				asset = go;
			}
			else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				// Any other non-component Object type also gets a new empty instance for any path,
				// where Unity returns null when nothing is stored there.
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
			}
			if (asset != null)
				assets[key] = asset;
			return asset;
		}

		static string FindFile(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			var parts = path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length - 1 && dir != null; i++)
				dir = Directory.Exists(dir) ? Directory.EnumerateDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) : null;
			if (dir == null || !Directory.Exists(dir))
				return null;
			return Directory.EnumerateFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase));
		}

		// A prefab: a built object carrying the game MonoBehaviour whose lower-cased type name is
		// the path's last segment (Preloader's rule), else a blank built object.
		static GameObject BuildPrefab(string path, bool live)
		{
			var segment = path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant();
			var type = BehaviourType(segment);
			var go = new GameObject(type?.Name ?? segment, live) { built = true };
			if (type != null)
			{
				Deferred(() =>
				{
					var comp = AddComponent(go, type, true);
					if (live && prefabParts.TryGetValue(type, out var parts))
						parts(comp);
				});
			}
			return go;
		}

		// The game's MonoBehaviours, from the loaded assemblies built against these stand-ins (the
		// first call comes from game code, so the game's assembly is loaded by then).
		static Type BehaviourType(string lowerName)
		{
			if (behaviourTypes == null)
			{
				var stubs = typeof(Engine).Assembly.GetName().Name;
				behaviourTypes = new Dictionary<string, Type>();
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
					if (a.GetReferencedAssemblies().Any(r => r.Name == stubs))
						foreach (var t in a.GetTypes())
							if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
								behaviourTypes.TryAdd(t.Name.ToLowerInvariant(), t);
			}
			return behaviourTypes.TryGetValue(lowerName, out var found) ? found : null;
		}

		// ---- logs ----

		internal static void Log(string message, string stackTrace, LogType type)
		{
			Console.Error.WriteLine(type == LogType.Log ? message : type + ": " + message);
			try
			{
				Application.Raise(message, stackTrace, type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception in logMessageReceived: " + e);
			}
		}

		/// <summary>Logs an exception thrown in a frame callback as Unity does (LogType.Exception).</summary>
		internal static void Report(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
			Console.Error.WriteLine(e.StackTrace);
		}
	}
}
