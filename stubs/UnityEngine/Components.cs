// Stand-in for the Unity engine (UnityEngine): camera, renderers, 2D colliders and physics queries, audio.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic, one world unit a screen pixel, centred on its object.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = Screen.height / 2f;
		public float fieldOfView { get; set; } = 60;
		public float depth { get; set; }
		public Color backgroundColor { get; set; }
		public int cullingMask { get; set; } = -1;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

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
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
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
		public static float volume { get; set; } = 1;
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
		public void SetColor(string property, Color value) { color = value; }
		public Color GetColor(string property) { return color; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	/// <summary>A renderer draws nothing here; it keeps a size (set by the sprite stand-ins) for its bounds.</summary>
	public class Renderer : Component
	{
		bool enabledFlag = true;
		Material mat;
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
		public bool isVisible { get { return enabledFlag && gameObject.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) mat = value[0]; } }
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

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(100, 100, 1);
		public Vector3 center { get; set; }
		public override Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, Abs(transform.lossyScale))); }
		}
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	/// <summary>2D colliders as axis-aligned boxes or circles in world space.</summary>
	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
		protected Vector2 Center { get { return transform.TransformPoint(offset); } }
		protected Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		public abstract Bounds bounds { get; }
		public virtual bool OverlapPoint(Vector2 point) { return bounds.Contains(new Vector3(point.x, point.y, bounds.center.z)); }
		internal virtual bool Touches(Collider2D other)
		{
			if (other is CircleCollider2D) return other.Touches(this);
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

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 50;
		float WorldRadius { get { return radius * Mathf.Max(Scale.x, Scale.y); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(Center, new Vector3(r * 2, r * 2, 0)); } }
		public override bool OverlapPoint(Vector2 point) { return (point - Center).magnitude <= WorldRadius; }
		internal override bool Touches(Collider2D other)
		{
			Bounds b = other.bounds;
			Vector2 c = Center;
			Vector2 nearest = new Vector2(Mathf.Clamp(c.x, b.min.x, b.max.x), Mathf.Clamp(c.y, b.min.y, b.max.y));
			if (other is CircleCollider2D) return (c - (Vector2)b.center).magnitude <= WorldRadius + ((CircleCollider2D)other).WorldRadius;
			return (nearest - c).magnitude <= WorldRadius;
		}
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

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Rigidbody2D : Component
	{
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1;
		public float mass { get; set; } = 1;
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public bool fixedAngle { get; set; }
		public void MovePosition(Vector2 position) { transform.position = new Vector3(position.x, position.y, transform.position.z); }
		public void AddForce(Vector2 force) { velocity += force / mass; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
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
		public int frequency { get { return 44100; } }
		public int samples { get { return (int)(clipLength * 44100); } }
	}

	/// <summary>Plays nothing; it keeps time, so a clip counts as playing for its length.</summary>
	public class AudioSource : Behaviour
	{
		float startTime = -1;
		bool paused;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public bool ignoreListenerPause { get; set; }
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
			if (clip != null) Debug.Log("Audio: " + clip.name + " (" + clip.length.ToString("F1") + " s)");
		}
		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) { if (oneShot != null) Debug.Log("Audio: " + oneShot.name + " (" + oneShot.length.ToString("F1") + " s)"); }
		public void Stop() { startTime = -1; paused = false; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
	}
}
