// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour and MonoBehaviour. Scripts get their messages (Awake, Start, Update...) by name,
// as in Unity; the frame loop that sends them is in Engine.cs.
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
		[NonSerialized] internal bool destroyed;

		// False for null and for destroyed objects, as `if (obj)` is in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		// Copies a GameObject with its children and components into the scene as "name(Clone)".
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((original as Component)?.gameObject ?? original as GameObject).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AddRoot(copy);
			Engine.Awaken(copy);
			return copy as T ?? copy.GetComponent(original.GetType()) as T;
		}

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) => Engine.Destroyed.Add(obj);

		// Keeps the object's root across scene loads.
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? target as GameObject).transform.root.gameObject.kept = true;

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.components) { if (c is T t) { found.Add(t); } }
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.AddRoot(this);
		}

		GameObject() { }

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) { return; }
			active = value;
			if (value) { Engine.Awaken(this); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.Attach(this);
			if (components.Count > 1) { Engine.Awaken(this); }
			return component;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) { if (type.IsInstanceOfType(c)) { return c; } }
			return null;
		}

		// Active objects only, searched through every loaded scene.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name == name && go.activeInHierarchy) { return go; }
			}
			return null;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject { name = name, tag = tag, active = active };
			foreach (Component c in components)
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsNotSerialized) { f.SetValue(cc, f.GetValue(c)); }
					}
				}
				cc.Attach(copy);
			}
			copy.transform.SetParent(parent);
			foreach (Transform child in transform.children.ToArray()) { child.gameObject.Copy(copy.transform); }
			return copy;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken;

		internal void Attach(GameObject go)
		{
			owner = go;
			name = go.name;
			go.components.Add(this);
		}

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public T GetComponent<T>() => owner.GetComponent<T>();

		// The engine's own parts (sound, navigation) wake and run through these.
		internal virtual void EngineAwake() { }
		internal virtual void EngineUpdate() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		// Runs to the first yield at once; the rest follows frame by frame (Engine.cs).
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { Owner = this, Routine = routine };
			coroutine.Step();
			if (!coroutine.Done) { Engine.Coroutines.Add(coroutine); }
			return coroutine;
		}

		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
