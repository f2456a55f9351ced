// Stand-in for Unity's UnityEngine object model: Object (fake null after Destroy), GameObject,
// Component, Behaviour, MonoBehaviour. The lifecycle itself (Awake/Start/Update/OnDestroy,
// coroutines, deferred Destroy) is run by Headless.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Headless;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null && (object)y == null)
				return true;
			if ((object)y == null)
				return x.destroyed;
			if ((object)x == null)
				return y.destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}

		public override bool Equals(object other)
		{
			return (other == null || other is Object) && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// As in Unity, only a root object is kept; a child's call is ignored.
			if (go != null && go.transform.parent == null)
				go.dontDestroy = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Engine.Instantiate(original);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var go in Engine.Live())
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (c is T t)
							return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool registered;
		internal bool built;
		internal bool dontDestroy;
		internal string prefabPath;
		bool _active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (var t in components)
				Engine.AddComponent(this, t, false);
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			registered = live;
			// Every GameObject gets a RectTransform here, even outside UI, whereas Unity gives a
			// plain Transform to objects that are not UI elements.
			var t = new RectTransform();
			t.gameObject = this;
			components.Add(t);
			transform = t;
			if (live)
				Engine.Register(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy
		{
			get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			Engine.ActiveChanged(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Engine.AddComponent(this, typeof(T), false);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c))
					return c;
			// When no component of the type is on the object, the search is handed to
			// Engine.AutoAdd, where Unity's GetComponent simply gives null.
			return Engine.AutoAdd(this, type);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)(Find(transform, typeof(T)) ?? Engine.AutoAdd(this, typeof(T)));
		}

		static Component Find(Transform t, Type type)
		{
			foreach (var c in t.gameObject.components)
				if (type.IsInstanceOfType(c))
					return c;
			foreach (var child in t.children)
			{
				var found = child.gameObject.activeInHierarchy ? Find(child, type) : null;
				if (found != null)
					return found;
			}
			return null;
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				foreach (var c in t.gameObject.components)
					if (c is T found)
						return found;
			return (T)(object)Engine.AutoAdd(this, typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			var list = new List<T>();
			Collect(transform, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, List<T> list)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (var c in t.gameObject.components)
				if (c is T found)
					list.Add(found);
			foreach (var child in t.children)
				Collect(child, list);
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.StopCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
