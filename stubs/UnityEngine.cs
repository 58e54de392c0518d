// Stand-in for the Unity engine, not rebuilt: what the scripts call, and plainly the engine's part.
// Vector3 is .NET's own.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine
{
	public static class Time { public static float time, deltaTime; }

	public static class Random
	{
		public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new();
		public static void NewScene() => (objects, Time.time) = (new(), 0);

		public static void Frame()
		{
			// Every frame here lasts exactly 0.1 seconds, while Unity's frame time varies.
			Time.time += Time.deltaTime = 0.1f;
			foreach (var b in objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>())
				if (b.enabled && b.alive && b.gameObject.activeInHierarchy)
				{
					if (!b.started)
						Call(b, "Start");
					b.started = true;
					Call(b, "Update");
				}
		}

		internal static void Call(object target, string method) => target.GetType().GetMethod(method, Instance | Public | NonPublic)?.Invoke(target, null);
	}

	public class Object
	{
		public string name;
		float end = float.MaxValue;
		// Gone after the frame that its Destroy's delay falls in.
		internal bool alive => end >= Time.time;
		public static void Destroy(Object obj, float t = 0) => obj.end = Time.time + t;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && alive && (transform.parent?.gameObject.activeInHierarchy ?? true);
		public void SetActive(bool value) => active = value;
		/// <summary>
		/// An inactive object that is not destroyed can still be found here; Unity returns only
		/// active objects and throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.alive);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.Where(c => c.alive).OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// Only direct children are searched here; Unity checks this object first and then all
		/// deeper descendants.
		/// </summary>
		public T GetComponentInChildren<T>() => Engine.objects.Where(o => o.transform.parent == transform).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	// A child stands where its parent stands.
	public class Transform : Component
	{
		public Transform parent;
		Vector3 own;
		public Vector3 position { get => parent?.position ?? own; set => own = value; }
	}

	public class Collider : Component { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct RaycastHit { public Collider collider; }

	public static class Physics
	{
		// Colliders are balls of radius 0.5: the nearest crossed is hit, not one holding the start.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			hit = default;
			var line = end - start;
			float nearest = 2;
			foreach (var c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Where(c => c.alive).OfType<Collider>()))
			{
				var p = c.transform.position;
				float t = Math.Clamp(Vector3.Dot(p - start, line) / line.LengthSquared(), 0, 1);
				if (Vector3.Distance(p, start) > 0.5f && Vector3.Distance(start + line * t, p) <= 0.5f && t < nearest)
					(nearest, hit.collider) = (t, c);
			}
			return hit.collider != null;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => new AudioSource().PlayOneShot(clip);
	}

	public class AnimationClip : Object { }

	public class AnimationState { public float speed = 1; }

	public enum PlayMode { StopAll }

	public class Animation : Behaviour
	{
		public string playing; // null when stopped
		Dictionary<string, AnimationState> states = new();
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new();
		/// <summary>
		/// Any name starts playing here; Unity plays only a clip that has been added to the
		/// component.
		/// </summary>
		public void Play(string name, PlayMode mode = 0) => playing = name;
		public void Stop() => playing = null;
		public bool IsPlaying(string name) => playing == name;
	}
}

namespace UnityEngine.AI
{
	// Goes straight to its destination; Stop holds it until Resume.
	public class NavMeshAgent : Behaviour
	{
		public float speed, acceleration;
		public Vector3 destination;
		bool stopped;
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;

		void Update()
		{
			float left = Vector3.Distance(destination, transform.position);
			if (!stopped && left > 0)
				transform.position += (destination - transform.position) * (Math.Min(speed * Time.deltaTime, left) / left);
		}
	}
}

namespace UnityEngine.UI
{
	public class UnityEvent
	{
		Action listeners;
		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}

	public class Text : Behaviour { public string text; }

	public class Button : Behaviour { public UnityEvent onClick = new(); }
}
