// Stand-in for the Unity engine: objects, game objects, components, scripts and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;

		public virtual string name { get; set; }

		static bool Alive(Object o) { return (object)o != null && !o.dead; }

		// Like Unity: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o)
		{
			if (o && !EngineHost.doomed.Contains(o))
				EngineHost.doomed.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Component c = o as Component;
			GameObject go = c != null ? c.gameObject : o as GameObject;
			if (go != null)
				go.keep = true;
		}

		public static Object[] FindObjectsOfType(Type t)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject go in EngineHost.objects)
				if (go.active)
				{
					if (t.IsInstanceOfType(go)) l.Add(go);
					foreach (Component c in go.comps)
						if (t.IsInstanceOfType(c)) l.Add(c);
				}
			Array a = Array.CreateInstance(t, l.Count);
			for (int i = 0; i < l.Count; i++) a.SetValue(l[i], i);
			return (Object[])a;
		}

		public static Object FindObjectOfType(Type t)
		{
			Object[] a = FindObjectsOfType(t);
			return a.Length > 0 ? a[0] : null;
		}

		// Destroys at once: OnDestroy, then the object reads as null.
		internal static void Kill(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				foreach (Component k in go.comps.ToArray()) Kill(k);
				EngineHost.objects.Remove(go);
			}
			else if (c != null)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null)
				{
					foreach (Coroutine r in EngineHost.routines)
						if (r.owner == m) r.done = true;
					if (m.awoken) EngineHost.Call(m, "OnDestroy");
				}
				c.gameObject.comps.Remove(c);
			}
			o.dead = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep;
		Transform t;

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.objects.Add(this);
			t = AddComponent<Transform>();
		}

		public Transform transform { get { return t; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (active && m != null) m.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)comps.Find(c => c is T); }

		/// <summary>
		/// No OnEnable or OnDisable message is sent, unlike Unity; deactivating only ends the
		/// scripts' coroutines, and activating wakes scripts not yet awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			foreach (Component c in comps.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m == null) continue;
				if (value) m.Wake();
				else foreach (Coroutine r in EngineHost.routines)
					if (r.owner == m) r.done = true;
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Animation animation { get { return go.animation; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool Live { get { return !dead && go.active && enabled; } }

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			EngineHost.Call(this, "Awake");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			// A method name that is not found gives a null method here, so the call throws
			// NullReferenceException; Unity logs that the coroutine could not be started and goes
			// on.
			return Run((IEnumerator)EngineHost.Find(GetType(), methodName).Invoke(this, null), methodName);
		}

		Coroutine Run(IEnumerator e, string n)
		{
			Coroutine c = new Coroutine { owner = this, e = e, name = n };
			EngineHost.routines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine r in EngineHost.routines)
				if (r.owner == this && r.name == methodName) r.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine r in EngineHost.routines)
				if (r.owner == this) r.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float s;
		public WaitForSeconds(float seconds) { s = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator e;
		internal string name;
		internal bool done, eof;
		internal int frame;
		internal double until;
		internal Coroutine wait;

		// Runs to the next yield and notes what it waits for.
		internal void Step()
		{
			try
			{
				if (!e.MoveNext()) { done = true; return; }
			}
			catch (Exception x)
			{
				done = true;
				Debug.LogError(x);
				return;
			}
			object y = e.Current;
			WaitForSeconds s = y as WaitForSeconds;
			frame = EngineHost.frame;
			eof = y is WaitForEndOfFrame;
			until = s != null ? EngineHost.t + s.s : 0;
			wait = y is IEnumerator ? owner.StartCoroutine((IEnumerator)y) : y as Coroutine;
		}
	}
}
