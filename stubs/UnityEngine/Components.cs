// Stand-in for the Unity engine (UnityEngine): camera, renderers, 2D colliders and physics queries, audio.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic, one world unit a screen pixel, centred on its object.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The first camera of the scene; a scene without one gets one, as every scene here has a camera.</summary>
		public static Camera main
		{
			get
			{
				Camera found = (Camera)Engine.FindAll(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled);
				return found ?? new GameObject("Main Camera").AddComponent<Camera>();
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + p.x - Screen.width / 2f, c.y + p.y - Screen.height / 2f, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(p.x - c.x + Screen.width / 2f, p.y - c.y + Screen.height / 2f, p.z - c.z);
		}
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	/// <summary>A renderer draws nothing here; it keeps a size (set by the sprite stand-ins) for its bounds.</summary>
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>The drawn area in local units (the sprite stand-ins set it).</summary>
		public Bounds localBounds { get; set; } = new Bounds(Vector3.zero, new Vector3(100, 100, 0));
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, size = localBounds.size;
				return new Bounds(transform.TransformPoint(localBounds.center), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>2D colliders as axis-aligned boxes in world space.</summary>
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody { get { return transform.GetComponentInParent<Rigidbody2D>(); } }
		protected Vector2 Center { get { return transform.TransformPoint(offset); } }
		protected Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		public abstract Bounds bounds { get; }
		public bool OverlapPoint(Vector2 point) { return bounds.Contains(new Vector3(point.x, point.y, bounds.center.z)); }
		internal bool Touches(Collider2D other)
		{
			Bounds a = bounds, b = other.bounds;
			return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
		}
		internal bool Working { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(100, 100);
		public override Bounds bounds { get { Vector2 s = Scale; return new Bounds(Center, new Vector3(size.x * s.x, size.y * s.y, 0)); } }
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points { get; set; } = { new Vector2(-50, -50), new Vector2(50, -50), new Vector2(50, 50), new Vector2(-50, 50) };
		public int pathCount { get; set; } = 1;
		public override Bounds bounds
		{
			get
			{
				Vector2[] world = points.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray();
				Vector2 min = new Vector2(world.Min(p => p.x), world.Min(p => p.y)), max = new Vector2(world.Max(p => p.x), world.Max(p => p.y));
				return new Bounds((min + max) / 2, max - min);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1;
		public Vector2 velocity { get; set; }
		/// <summary>On a body of mass 1.</summary>
		public void AddForce(Vector2 force) { velocity += force; }
	}

	public static class Physics2D
	{
		static IEnumerable<Collider2D> All()
		{
			return Engine.FindAll(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.Working);
		}
		public static Collider2D OverlapPoint(Vector2 point) { return All().FirstOrDefault(c => c.OverlapPoint(point)); }
		/// <summary>Sorted in order of increasing Z coordinate, as Unity's.</summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return All().Where(c =>
			{
				Bounds b = c.bounds;
				Vector2 nearest = new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y));
				return (nearest - point).magnitude <= radius;
			}).OrderBy(c => c.transform.position.z).ToArray();
		}

		static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();
		internal static void Reset() { touching.Clear(); }

		/// <summary>Enter, stay and exit trigger messages between overlapping colliders where one has a Rigidbody2D.</summary>
		internal static void SendTriggers()
		{
			List<Collider2D> all = All().ToList();
			Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger)) continue;
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !a.Touches(b)) continue;
					long key = Key(a, b);
					now[key] = new[] { a, b };
					Notify(a, b, touching.ContainsKey(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				}
			}
			foreach (KeyValuePair<long, Collider2D[]> pair in touching)
			{
				if (!now.ContainsKey(pair.Key) && !pair.Value[0].destroyed && !pair.Value[1].destroyed) Notify(pair.Value[0], pair.Value[1], "OnTriggerExit2D");
			}
			touching = now;
		}
		static long Key(Collider2D a, Collider2D b) { return ((long)a.id << 32) | (uint)b.id; }
		static void Notify(Collider2D a, Collider2D b, string message)
		{
			Engine.SendMessage(a.gameObject, message, b, SendMessageOptions.DontRequireReceiver);
			Engine.SendMessage(b.gameObject, message, a, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Stand-in: the clip's length in seconds.</summary>
		public float clipLength;
		public float length { get { return clipLength; } }
	}

	/// <summary>Plays nothing; it keeps time, so a clip counts as playing for its length.</summary>
	public class AudioSource : Behaviour
	{
		float startTime = -1;
		bool paused;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float spatialBlend { get; set; }
		public float time { get { return startTime < 0 ? 0 : Time.time - startTime; } set { startTime = Time.time - value; } }
		public bool isPlaying
		{
			get
			{
				if (startTime < 0 || paused || clip == null) return false;
				return loop || Time.time - startTime < clip.length;
			}
		}
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay)
		{
			paused = false;
			startTime = Time.time + delay;
			Log(clip);
		}
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) { Log(oneShot); }
		/// <summary>While AudioListener.pause is set (PMDebugger's mute), nothing is heard.</summary>
		static void Log(AudioClip played)
		{
			if (played != null) Debug.Log((AudioListener.pause ? "Not heard (AudioListener.pause): " : "Audio: ") + played.name + " (" + played.length.ToString("F1") + " s)");
		}

		/// <summary>
		/// The sounds (Resources/Sounds) are not in these sources, so the audio tree (the object with the AudioListener,
		/// and under it a group of batches of clips, e.g. "VO/Playground/name") has empty batches. A clip asked for by
		/// path in a batch that is there plays as a blank placeholder of one second, as a clip that is not WAV, logged
		/// with its path.
		/// </summary>
		internal static Transform Placeholder(Transform tree, string path)
		{
			int cut = path.LastIndexOf('/');
			Transform batch = cut < 0 ? null : tree.Find(path.Substring(0, cut));
			if (batch == null || tree.GetComponent<AudioListener>() == null) return null;
			GameObject sound = new GameObject(path.Substring(cut + 1));
			sound.transform.SetParent(batch, false);
			AudioSource source = sound.AddComponent<AudioSource>();
			source.playOnAwake = false;
			source.clip = new AudioClip { clipLength = 1, name = path };
			return sound.transform;
		}
		public void Stop() { startTime = -1; paused = false; }
		public void Pause() { paused = true; }
	}
}
