// Stands in for the Unity engine: its objects, components, scenes and frame loop, done plainly on .NET.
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

		// Unity's `if (obj)`: false for null and for destroyed objects.
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// The object is destroyed at once and leaves the engine's lists immediately, unlike
			// Unity, which delays destruction until the end of the current frame.
			obj.Remove();
		}

		public static T FindObjectOfType<T>()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		internal virtual void Remove()
		{
			destroyed = true;
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		static int count;
		readonly int id = ++count;
		bool active = true;
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public int GetInstanceID()
		{
			return id;
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components.Skip(1))
			{
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.SetParent(copy.transform);
			return copy;
		}

		internal override void Remove()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			foreach (Component component in components)
				component.destroyed = true;
			destroyed = true;
			transform.SetParent(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeSelf)
				return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children)
				Collect(child, includeInactive, found);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal override void Remove()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent { get { return parentTransform; } }

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the local position, as SetParent(parent, false) does.
		public void SetParent(Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Invocation coroutine = new Engine.Invocation { owner = this, routine = routine };
			Engine.invokes.Add(coroutine);
			// This stub returns nothing, while Unity's StartCoroutine returns a Coroutine handle.
			Engine.Step(coroutine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	// The engine's part that the host drives: scenes, the frame loop, keys and touches.
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public IEnumerator routine;
		}

		/// <summary>
		/// Each Frame counts as a fixed 0.02 seconds times Time.timeScale, so a timeScale of 0
		/// freezes timers and invokes; Unity takes deltaTime from the measured frame time instead.
		/// </summary>
		public const float step = 0.02f;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static int scene = -1;
		internal static AsyncOperation loading;
		static bool building;

		// Takes an object and its children out of the scene: it keeps its place but gets no lifecycle.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		// Two objects' colliders touch; false when they ignore each other.
		public static bool Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ignored.Contains((ca, cb)) || ignored.Contains((cb, ca)))
				return false;
			if (ca.isTrigger || cb.isTrigger)
			{
				Send(a, "OnTriggerEnter", cb);
				Send(b, "OnTriggerEnter", ca);
			}
			else
			{
				Send(a, "OnCollisionEnter", new Collision(b.transform));
				Send(b, "OnCollisionEnter", new Collision(a.transform));
			}
			return true;
		}

		public static void DrawGizmos()
		{
			foreach (GameObject go in objects.Where(g => g.activeInHierarchy).ToArray())
				Send(go, "OnDrawGizmos", null);
		}

		public static void Frame()
		{
			if (loading != null)
			{
				AsyncOperation operation = loading;
				loading = null;
				Load(operation.scene);
				operation.isDone = true;
			}
			Time.deltaTime = step * Time.timeScale;
			Invocation[] pending = invokes.ToArray();
			MonoBehaviour[] live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.awake).ToArray();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				if (b && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in live)
			{
				if (b && b.started && b.gameObject.activeInHierarchy)
					Call(b, "Update", null);
			}
			foreach (Invocation invocation in pending)
			{
				if (!invocation.owner)
					invokes.Remove(invocation);
				else if (invocation.routine != null)
					Step(invocation);
				else if ((invocation.time -= Time.deltaTime) <= 0)
				{
					invokes.Remove(invocation);
					Call(invocation.owner, invocation.method, null);
				}
			}
			keys.Clear();
		}

		internal static void Step(Invocation coroutine)
		{
			// Only a yielded AsyncOperation holds a coroutine back in this stub; any other yielded
			// value resumes it at the next Frame, unlike Unity, which waits on yield instructions
			// such as WaitForSeconds.
			if (coroutine.routine.Current is AsyncOperation operation && !operation.isDone)
				return;
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + coroutine.owner.GetType().Name);
				more = false;
			}
			if (!more)
				invokes.Remove(coroutine);
		}

		internal static void Load(int index)
		{
			foreach (GameObject go in Roots())
				go.Remove();
			scene = index;
			building = true;
			try
			{
				scenes[index]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in Roots())
				Wake(go);
		}

		internal static GameObject[] Roots()
		{
			return objects.Where(g => g.transform.parent == null).ToArray();
		}

		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy || !objects.Contains(go))
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.awake)
				{
					b.awake = true;
					Call(b, "Awake", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		static void Call(MonoBehaviour b, string method, object value)
		{
			try
			{
				Invoke(b, method, value);
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in " + b.GetType().Name + "." + method);
			}
		}

		// Calls the method of that name whose parameter fits the value, public or private, on every
		// MonoBehaviour of the object; true when one had it.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				received |= Invoke(b, method, value);
			return received;
		}

		static bool Invoke(MonoBehaviour b, string method, object value)
		{
			for (Type type = b.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] parameters = m.GetParameters();
					if (m.Name == method && (value == null ? parameters.Length == 0 : parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(value)))
					{
						m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
						return true;
					}
				}
			}
			return false;
		}
	}
}
