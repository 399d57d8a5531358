// Stand-in for the Unity engine's built-in components (UnityEngine): the least physics the
// scripts need (sphere overlaps sending OnTriggerEnter / OnCollisionEnter), Rigidbody,
// Animator, AudioSource, Renderer and Material, Texture, Sprite and TextMesh. Nothing is drawn
// or heard: they hold the state the scripts set, for the host to list.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	internal static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> Touching = new HashSet<(Collider, Collider)>();

		// Two active colliders that come to overlap send OnTriggerEnter (when either is a
		// trigger) or OnCollisionEnter to the scripts of both objects, once a frame.
		internal static void Step()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.activeInHierarchy && go.GetComponent<Collider>() is Collider c && c.enabled) { colliders.Add(c); }
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) { continue; }
					now.Add((a, b));
					if (Touching.Contains((a, b))) { continue; }
					bool trigger = a.isTrigger || b.isTrigger;
					Tell(a, b, trigger);
					Tell(b, a, trigger);
				}
			}
			Touching.Clear();
			Touching.UnionWith(now);
		}

		static void Tell(Collider self, Collider other, bool trigger)
		{
			foreach (Component c in self.gameObject.components.ToArray())
			{
				if (!(c is MonoBehaviour m) || !m.isActiveAndEnabled) { continue; }
				if (trigger) { Engine.Send(m, "OnTriggerEnter", other); }
				else { Engine.Send(m, "OnCollisionEnter", new Collision { collider = other }); }
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animator : Behaviour { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;

		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
		internal override void EngineAwake() { if (playOnAwake) { Play(); } }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Texture mainTexture;

		public Vector4 GetVector(string name) => properties.TryGetValue(name, out object v) ? (Vector4)v : default;
		public void SetVector(string name, Vector4 value) => properties[name] = value;
		public float GetFloat(string name) => properties.TryGetValue(name, out object v) ? (float)v : 0f;
		public void SetFloat(string name, float value) => properties[name] = value;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		// One material per renderer here: material and sharedMaterial are the same.
		public Material material { get => sharedMaterial ??= new Material(); set => sharedMaterial = value; }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}
}
