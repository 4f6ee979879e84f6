// Stand-in for HOTween (Holoville): HOTween (To, Init, Kill) and Tweener, stepped each frame by a hidden driver object.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static HOTweenDriver driver;

		public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverloading)
		{
			// The three arguments are ignored in this stub. HOTween uses them to choose whether
			// its manager survives scene changes, among other settings; here the driver object is
			// always kept across scene loads and keeps the name HOTween.
			EnsureDriver();
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tween = new Tweener(p_target, p_duration, p_parms);
			if (tween.channels.Count == 0)
			{
				return null;
			}
			EnsureDriver();
			tweens.Add(tween);
			if (p_parms.onComplete != null || p_parms.onCompleteWParms != null)
			{
				UnityEngine.Object o = p_target as UnityEngine.Object;
				Debug.Log("HOTween: " + (o != null ? o.name : p_target.GetType().Name) + " " + string.Join(", ", p_parms.props.Select(p => p.name)) + " over " + p_duration + " s");
			}
			return tween;
		}

		public static void Kill()
		{
			foreach (Tweener t in tweens)
			{
				t.killed = true;
			}
			tweens.Clear();
		}

		public static void Kill(object p_target)
		{
			for (int i = tweens.Count - 1; i >= 0; i--)
			{
				if (ReferenceEquals(tweens[i].target, p_target))
				{
					tweens[i].killed = true;
					tweens.RemoveAt(i);
				}
			}
		}

		static void EnsureDriver()
		{
			if (driver == null)
			{
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<HOTweenDriver>();
			}
		}

		internal static void Step(float dt)
		{
			foreach (Tweener t in tweens.ToArray())
			{
				if (t.killed || t.finished)
				{
					continue;
				}
				if (t.target is UnityEngine.Object o && o == null)
				{
					Remove(t);
					continue;
				}
				try
				{
					if (!t.Step(dt))
					{
						continue;
					}
					if (t.autoKill)
					{
						Remove(t);
					}
					t.finished = true;
					t.Complete();
				}
				catch (Exception e)
				{
					Debug.LogError(e.ToString());
					Remove(t);
				}
			}
		}

		static void Remove(Tweener t)
		{
			t.killed = true;
			tweens.Remove(t);
		}
	}

	internal class HOTweenDriver : MonoBehaviour
	{
		void Update()
		{
			HOTween.Step(Time.deltaTime);
		}
	}

	public class Tweener
	{
		internal readonly object target;
		internal readonly List<Channel> channels = new List<Channel>();
		internal readonly bool autoKill;
		internal bool killed, finished;
		readonly float duration;
		readonly EaseType ease;
		readonly TweenDelegate.TweenCallback onComplete;
		readonly TweenDelegate.TweenCallbackWParms onCompleteWParms;
		readonly object[] onCompleteParms;
		float delay, elapsed;
		bool started;

		internal Tweener(object target, float duration, TweenParms p)
		{
			this.target = target;
			this.duration = duration;
			ease = p.ease;
			delay = p.delay;
			autoKill = p.autoKill;
			onComplete = p.onComplete;
			onCompleteWParms = p.onCompleteWParms;
			onCompleteParms = p.onCompleteParms;
			foreach (var prop in p.props)
			{
				Channel c = Channel.Create(target, prop.name, prop.value, prop.relative);
				if (c != null)
				{
					channels.Add(c);
				}
			}
		}

		// Advances by dt (delay first); true once the end values are set.
		internal bool Step(float dt)
		{
			if (delay > 0)
			{
				delay -= dt;
				if (delay > 0)
				{
					return false;
				}
				dt = -delay;
				delay = 0;
			}
			if (!started)
			{
				started = true;
				foreach (Channel c in channels)
				{
					c.Start();
				}
			}
			elapsed += dt;
			bool done = elapsed >= duration;
			float e = done ? 1f : Easing.Eval(ease, elapsed / duration);
			foreach (Channel c in channels)
			{
				c.Apply(e, done);
			}
			return done;
		}

		internal void Complete()
		{
			onComplete?.Invoke();
			onCompleteWParms?.Invoke(new TweenEvent(onCompleteParms));
		}
	}

	// One tweened field or property of the target.
	internal class Channel
	{
		const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		/// <summary>
		/// Only these five value types can tween in this stub. HOTween itself has plugins for more,
		/// such as Vector2, Vector4, Rect and string.
		/// </summary>
		static readonly Type[] TYPES = { typeof(float), typeof(int), typeof(Vector3), typeof(Color), typeof(Quaternion) };

		Func<object> get;
		Action<object> set;
		Type type;
		object endArg;
		bool relative;
		object from, to;
		Vector3 eulerFrom, eulerDelta;
		Vector3[] pathPoints;

		internal static Channel Create(object target, string name, object value, bool relative)
		{
			Channel c = new Channel { endArg = value, relative = relative };
			for (Type t = target.GetType(); t != null && c.type == null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, FLAGS);
				FieldInfo f = t.GetField(name, FLAGS);
				if (p != null && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
				{
					c.type = p.PropertyType;
					c.get = () => p.GetValue(target);
					c.set = v => p.SetValue(target, v);
				}
				else if (f != null)
				{
					c.type = f.FieldType;
					c.get = () => f.GetValue(target);
					c.set = v => f.SetValue(target, v);
				}
			}
			if (c.type == null || Array.IndexOf(TYPES, c.type) < 0 || (value is PlugVector3Path && c.type != typeof(Vector3)))
			{
				Debug.LogWarning("HOTween: " + target.GetType().Name + " has no tweenable field or property \"" + name + "\"");
				return null;
			}
			return c;
		}

		internal void Start()
		{
			object cur = get();
			if (endArg is PlugVector3Path path)
			{
				pathPoints = path.PointsFrom((Vector3)cur);
			}
			else if (type == typeof(Quaternion))
			{
				eulerFrom = ((Quaternion)cur).eulerAngles;
				eulerDelta = endArg is Vector3 v ? v : ((Quaternion)endArg).eulerAngles;
				if (!relative)
				{
					// Absolute rotations take the short way round on each axis.
					Vector3 d = eulerDelta - eulerFrom;
					eulerDelta = new Vector3(Wrap(d.x), Wrap(d.y), Wrap(d.z));
				}
			}
			else
			{
				from = cur;
				to = type == typeof(float) ? Convert.ToSingle(endArg) : type == typeof(int) ? Convert.ToInt32(endArg) : endArg;
				if (relative)
				{
					to = Lerp(from, to, 1f, true);
				}
			}
		}

		internal void Apply(float e, bool done)
		{
			if (pathPoints != null)
			{
				set(done ? pathPoints[pathPoints.Length - 1] : PlugVector3Path.Evaluate(pathPoints, e));
			}
			else if (type == typeof(Quaternion))
			{
				set(done && !relative && endArg is Quaternion ? endArg : Quaternion.Euler(eulerFrom + eulerDelta * e));
			}
			else
			{
				set(done ? to : Lerp(from, to, e, false));
			}
		}

		// a + (b - a) * e, or a + b * e when add is true.
		static object Lerp(object a, object b, float e, bool add)
		{
			switch (a)
			{
				case float fa: return fa + ((float)b - (add ? 0 : fa)) * e;
				case int ia: return (int)Math.Round(ia + ((int)b - (add ? 0 : ia)) * e);
				case Vector3 va: return va + ((Vector3)b - (add ? Vector3.zero : va)) * e;
				default: Color ca = (Color)a; return ca + ((Color)b - (add ? new Color(0, 0, 0, 0) : ca)) * e;
			}
		}

		static float Wrap(float d)
		{
			d %= 360f;
			return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
		}
	}
}
