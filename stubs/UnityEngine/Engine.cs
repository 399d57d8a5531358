// Stand-in for the Unity engine's player loop (UnityEngine): the host's entry. It holds the
// loaded scenes, builds a scene by its build index, runs frames (Start, physics, Update,
// coroutines, LateUpdate, OnGUI, end of frame, destroys, scene loads) and sends each message
// by name, writing a script's exception to standard error as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Fixed frame length, in seconds.
		public const float Step = 1f / 30f;
		// The scene builders by build index; each makes its objects as the scene would.
		public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
		// The GUI labels of the last frame.
		public static readonly List<string> Labels = new List<string>();

		internal static readonly List<GameObject> Roots = new List<GameObject>();
		internal static readonly List<Object> Destroyed = new List<Object>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static AsyncOperation PendingLoad;
		static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

		// The root objects of the loaded scenes, those kept across loads included.
		public static IEnumerable<GameObject> RootObjects => Roots.ToArray();

		internal static void AddRoot(GameObject go) => Roots.Add(go);

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject root in Roots.ToArray())
			{
				foreach (GameObject go in Tree(root)) { yield return go; }
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
			{
				foreach (GameObject g in Tree(child.gameObject)) { yield return g; }
			}
		}

		// Takes an object out of the scene: a prefab that only its copies bring in.
		public static void Prefab(GameObject go)
		{
			go.transform.SetParent(null);
			Roots.Remove(go);
		}

		// Awake for each component of an active object in the scene that has not had it.
		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy || !Roots.Contains(go.transform.root.gameObject)) { return; }
			foreach (GameObject g in Tree(go).ToArray())
			{
				if (!g.activeInHierarchy) { continue; }
				foreach (Component c in g.components.ToArray())
				{
					if (c.awoken) { continue; }
					c.awoken = true;
					if (c is MonoBehaviour) { Send(c, "Awake"); } else { c.EngineAwake(); }
				}
			}
		}

		internal static void Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			if (!Messages.TryGetValue((type, message), out MethodInfo method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				Messages[(type, message)] = method;
			}
			if (method == null) { return; }
			try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		// Destroys every object, kept ones too, and sets the clock back: a fresh start.
		public static void Restart()
		{
			foreach (GameObject root in Roots.ToArray()) { Remove(root); }
			Roots.Clear();
			Coroutines.Clear();
			Destroyed.Clear();
			PendingLoad = null;
			Physics.Touching.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
		}

		// Destroys what is not kept across loads and builds the scene of that build index.
		public static void LoadScene(int index)
		{
			foreach (GameObject root in Roots.ToArray())
			{
				if (!root.kept) { Remove(root); }
			}
			Application.loadedLevel = index;
			building = true;
			try { Builders[index](); }
			finally { building = false; }
			foreach (GameObject root in Roots.ToArray()) { Awaken(root); }
		}

		static void Remove(GameObject go)
		{
			if (go.transform.parent == null) { Roots.Remove(go); } else { go.transform.SetParent(null); }
			foreach (GameObject g in Tree(go))
			{
				g.destroyed = true;
				foreach (Component c in g.components) { c.destroyed = true; }
			}
		}

		static List<MonoBehaviour> LiveScripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
			{
				foreach (Component c in go.components) { if (c is MonoBehaviour m) { scripts.Add(m); } }
			}
			return scripts;
		}

		public static void Frame()
		{
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Labels.Clear();

			List<MonoBehaviour> scripts = LiveScripts();
			foreach (MonoBehaviour m in scripts)
			{
				if (!m.destroyed && m.isActiveAndEnabled && !m.started) { m.started = true; Send(m, "Start"); }
			}
			Physics.Step();
			Each(scripts, "Update");
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is Behaviour b) || b.enabled) { c.EngineUpdate(); }
				}
			}
			ResumeCoroutines(false);
			Each(scripts, "LateUpdate");
			Each(scripts, "OnGUI");
			ResumeCoroutines(true);

			foreach (Object obj in Destroyed.ToArray())
			{
				if (obj is GameObject go) { Remove(go); }
				else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			Destroyed.Clear();

			if (PendingLoad != null)
			{
				AsyncOperation load = PendingLoad;
				PendingLoad = null;
				LoadScene(load.Index);
				load.isDone = true;
				load.progress = 1f;
			}
		}

		static void Each(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour m in scripts)
			{
				if (!m.destroyed && m.started && m.isActiveAndEnabled) { Send(m, message); }
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (c.Owner.destroyed || !c.Owner.gameObject.activeInHierarchy) { c.Done = true; }
				else if (c.Frame < Time.frameCount && (c.Wait is WaitForEndOfFrame) == endOfFrame
					&& (!(c.Wait is WaitForSeconds w) || Time.time >= w.Until)) { c.Step(); }
			}
			Coroutines.RemoveAll(c => c.Done);
		}

		// Runs frames for that many seconds of real (unscaled) time.
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - Step / 2; t += Step) { Frame(); }
			Debug.Flush();
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float Until;
		// Counts scaled game time: it never ends while Time.timeScale is 0.
		public WaitForSeconds(float seconds) { Until = Time.time + seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public sealed class Coroutine
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal object Wait;
		internal int Frame;
		internal bool Done;

		internal void Step()
		{
			try { Done = !Routine.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); Done = true; }
			Wait = Done ? null : Routine.Current;
			Frame = Time.frameCount;
		}
	}
}
