// Stand-in for the Unity engine: only the members that the scripts call, and in Engine what the
// engine's player does for a host program (load a scene, step a frame). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool alive
		{
			get { return !destroyed; }
		}

		// A destroyed object tests false and compares equal to null.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.alive;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if(obj)
				Engine.destroys.Add(Tuple.Create(obj, Time.time + t));
		}

		public static Object Instantiate(Object original)
		{
			// Only a Prefab from this stub's Resources.Load can be instantiated, and its builder
			// names the copy plainly, unlike Unity, which clones any Object and adds (Clone) to
			// the name.
			return ((Prefab)original).build();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	// What Resources.Load returns: Instantiate builds a new copy into the scene.
	internal class Prefab : Object
	{
		internal Func<GameObject> build;
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal override bool alive
		{
			get { return !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.alive); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// Inactive children are searched too in this stub, unlike Unity, whose default returns
			// only components on active objects.
			return GetComponent<T>() ?? Engine.scene.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A component without the method is skipped silently, and every component type is tried,
		/// unlike Unity, which calls only MonoBehaviours and by default logs an error when none
		/// receives the message.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(Component component in components.ToList())
				Engine.Call(component, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool alive
		{
			get { return gameObject.alive; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		/// <summary>
		/// Position here does not follow the parent, unlike Unity, where a child's world position
		/// moves with its parent.
		/// </summary>
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Animator : Component
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			return bools.ContainsKey(name) && bools[name];
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	// The host sets the one finger; after each frame it is held still.
	public static class Input
	{
		public static int touchCount;
		public static Touch touch;

		public static Touch GetTouch(int index)
		{
			// The index is ignored in this stub, unlike Unity, which gives an error for an index
			// not below touchCount.
			return touch;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class Application
	{
		public static int loadedLevel;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	// The host registers a builder for each prefab's path.
	public static class Resources
	{
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		public static Object Load(string path)
		{
			// An unregistered path throws KeyNotFoundException here, unlike Unity, which returns
			// null.
			return new Prefab { build = prefabs[path] };
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	// The engine's player, for a host program.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();

		// The objects of the scene before are dropped.
		public static void LoadScene(int level, Action build)
		{
			scene.Clear();
			invokes.Clear();
			destroys.Clear();
			Application.loadedLevel = level;
			build();
		}

		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(!behaviour.started && Running(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.started && Running(behaviour))
					Call(behaviour, "Update");
			}
			foreach(var invoke in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if(invoke.Item1)
					Call(invoke.Item1, invoke.Item2);
			}
			foreach(var destroy in destroys.Where(d => d.Item2 <= Time.time).ToList())
			{
				destroys.Remove(destroy);
				destroy.Item1.destroyed = true;
			}
			scene.RemoveAll(g => !g);
			Input.touch.phase = TouchPhase.Stationary;
		}

		private static bool Running(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
