// Stand-in for HOTween (Holoville): TweenParms, EaseType, TweenEvent, TweenDelegate, PathType, PlugVector3Path.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		/// <summary>
		/// Only some of HOTween's ease types exist here. Families such as Expo, Elastic and Bounce
		/// are absent.
		/// </summary>
		Linear, LinearInOut, EaseInQuad, EaseOutQuad, EaseOutQuart, EaseInCubic, EaseOutCubic, EaseInOutCubic,
		EaseInSine, EaseOutSine, EaseInOutSine, EaseInBack, EaseOutBack, EaseInOutBack
	}

	public enum PathType
	{
		/// <summary>
		/// HOTween also has a Linear path type; only Curved exists here.
		/// </summary>
		Curved
	}

	public class TweenEvent
	{
		public readonly object[] parms;

		internal TweenEvent(object[] parms)
		{
			this.parms = parms;
		}
	}

	public class TweenParms
	{
		internal readonly List<(string name, object value, bool relative)> props = new List<(string, object, bool)>();
		internal EaseType ease = EaseType.EaseOutQuad;
		internal float delay;
		internal bool autoKill = true;
		internal TweenDelegate.TweenCallback onComplete;
		internal TweenDelegate.TweenCallbackWParms onCompleteWParms;
		internal object[] onCompleteParms;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			return Prop(p_propName, p_endVal, false);
		}

		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			props.Add((p_propName, p_endVal, p_isRelative));
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			ease = p_easeType;
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			delay = p_delay;
			return this;
		}

		public TweenParms AutoKill(bool p_active)
		{
			autoKill = p_active;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = p_function;
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
		{
			onCompleteWParms = p_function;
			onCompleteParms = p_funcParms;
			return this;
		}
	}

	internal static class Easing
	{
		const float S = 1.70158f;

		internal static float Eval(EaseType type, float t)
		{
			switch (type)
			{
				case EaseType.EaseInQuad: return t * t;
				case EaseType.EaseOutQuad: return t * (2 - t);
				case EaseType.EaseOutQuart: return 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
				case EaseType.EaseInCubic: return t * t * t;
				case EaseType.EaseOutCubic: return 1 + (t - 1) * (t - 1) * (t - 1);
				case EaseType.EaseInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
				case EaseType.EaseInSine: return 1 - MathF.Cos(t * MathF.PI / 2);
				case EaseType.EaseOutSine: return MathF.Sin(t * MathF.PI / 2);
				case EaseType.EaseInOutSine: return (1 - MathF.Cos(t * MathF.PI)) / 2;
				case EaseType.EaseInBack: return t * t * ((S + 1) * t - S);
				case EaseType.EaseOutBack: return 1 + (t - 1) * (t - 1) * ((S + 1) * (t - 1) + S);
				case EaseType.EaseInOutBack:
					float s = S * 1.525f, u = 2 * t;
					if (u < 1)
					{
						return u * u * ((s + 1) * u - s) / 2;
					}
					u -= 2;
					return (u * u * ((s + 1) * u + s) + 2) / 2;
				default: return t;
			}
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween.Plugins
{
	// A Catmull-Rom curve from the property's current value through the given points, paced by chord length.
	public class PlugVector3Path
	{
		readonly Vector3[] path;

		public PlugVector3Path(Vector3[] p_path, PathType p_type)
		{
			// The path type argument is ignored. Every path is walked as a Catmull-Rom curve,
			// whereas HOTween would use it to choose between a straight and a curved path.
			path = p_path;
		}

		internal Vector3[] PointsFrom(Vector3 start)
		{
			List<Vector3> pts = new List<Vector3> { start };
			foreach (Vector3 p in path)
			{
				if (p != pts[pts.Count - 1])
				{
					pts.Add(p);
				}
			}
			return pts.ToArray();
		}

		internal static Vector3 Evaluate(Vector3[] pts, float t)
		{
			int n = pts.Length - 1;
			float total = 0;
			for (int i = 0; i < n; i++)
			{
				total += Vector3.Distance(pts[i], pts[i + 1]);
			}
			if (n == 0 || total <= 0)
			{
				return pts[n];
			}
			float s = Math.Clamp(t, 0f, 1f) * total;
			for (int i = 0; i < n; i++)
			{
				float len = Vector3.Distance(pts[i], pts[i + 1]);
				if (s > len && i < n - 1)
				{
					s -= len;
					continue;
				}
				float u = len > 0 ? Math.Min(s / len, 1f) : 1f;
				Vector3 p0 = pts[Math.Max(i - 1, 0)], p1 = pts[i], p2 = pts[i + 1], p3 = pts[Math.Min(i + 2, n)];
				return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
			}
			return pts[n];
		}
	}
}
