// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs. It keeps the objects, calls the
// messages by reflection, runs Invoke and coroutines on a simulated clock, destroys at the end of a frame,
// loads scenes and sends 2D trigger messages. The start and the tests drive it with Step and Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		internal static bool CreatingAsset;
		static int building;

		/// <summary>Builds the named scene's objects; set by the start from its scene table.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Every exception a message threw (Unity logs them and goes on).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>Component types (and their subclasses) that scene building leaves null: the code finds or loads them itself.</summary>
		public static readonly HashSet<Type> NotFilled = new HashSet<Type>();
		public static bool QuitRequested;
		/// <summary>The scenes in the build (the start's table); a load of any other is refused, as Unity does.</summary>
		public static readonly HashSet<string> SceneNames = new HashSet<string>();

		class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Due, Repeat;
		}

		//----------------- registry

		static readonly List<GameObject> created = new List<GameObject>();
		internal static void Register(GameObject go)
		{
			if (!go.isAsset) objects.Add(go);
			if (building > 0) created.Add(go);
		}
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject g in Live())
			{
				if (!g.activeInHierarchy) continue;
				if (type == typeof(GameObject)) { yield return g; continue; }
				foreach (Component c in g.components.ToList())
				{
					if (c.destroyed || !type.IsInstanceOfType(c)) continue;
					if (c is Behaviour && !((Behaviour)c).enabled && !(c is MonoBehaviour)) continue;
					yield return c;
				}
			}
		}

		/// <summary>Clears every object, timer and coroutine: a new run in the same process (the tests).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			destroyQueue.Clear();
			delayedDestroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			Physics2D.Reset();
			Errors.Clear();
			lock (Debug.Lines) Debug.Lines.Clear();
			pendingLevel = null;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Resources.Reset();
			Application.loadedLevelName = string.Empty;
			PlayerPrefs.Reload();
		}

		//----------------- messages

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			methods[key] = found;
			return found;
		}

		internal static bool Call(Component target, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return false;
			try
			{
				int count = m.GetParameters().Length;
				object result = m.Invoke(target, count == 0 ? null : new[] { hasArg || arg != null ? arg : null });
				if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result, name);
			}
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			return true;
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour && !c.destroyed) received |= Call(c, name, value, value != null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
		}

		/// <summary>Brings each behaviour under go to the state its object's activity and enabled flag call for.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go.isAsset || go.destroyed) return;
			foreach (Transform t in go.transform.SelfAndDescendants().ToList())
			{
				GameObject g = t.gameObject;
				bool active = g.activeInHierarchy;
				foreach (Component c in g.components.ToList())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					if (active && !b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
					bool shouldLive = active && b.enabledFlag && !b.destroyed;
					if (shouldLive && !b.live)
					{
						b.live = true;
						Call(b, "OnEnable");
					}
					else if (!shouldLive && b.live)
					{
						b.live = false;
						Call(b, "OnDisable");
					}
					if (!active) StopCoroutines(b, x => true);
				}
			}
		}

		//----------------- scene building

		/// <summary>Creates objects without messages, fills their null serialized references, lets the caller set
		/// what a scene file would hold beyond that, then wakes them.</summary>
		public static void Build(Action create, Action beforeAwake = null)
		{
			int before = created.Count;
			List<GameObject> made;
			building++;
			try
			{
				create();
				made = created.Skip(before).ToList();
				// Each null serialized component or GameObject reference is filled, either with a
				// manager that is already shared or with a new child object. Components that a
				// script asks its own object for are also added. Unity's loader leaves an
				// unassigned reference null and adds nothing.
				foreach (GameObject g in made) foreach (Component c in g.components.ToList()) Fill(c, 0, new List<Component>());
				if (beforeAwake != null) beforeAwake();
			}
			finally
			{
				building--;
				if (building == 0) created.Clear();
			}
			if (building == 0) foreach (GameObject g in made.Where(g => g.transform.parent == null)) Refresh(g);
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
			}
		}

		/// <summary>As Unity's serializer leaves them: strings empty, arrays and lists empty, not null.</summary>
		internal static void SerializedDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static readonly Dictionary<Type, List<Type>> companions = new Dictionary<Type, List<Type>>();

		/// <summary>
		/// The engine and plug-in components that a script's own code asks its object for with GetComponent&lt;T&gt;:
		/// what the scene file or prefab would have put beside it.
		/// </summary>
		static List<Type> Companions(Type type)
		{
			List<Type> found;
			if (companions.TryGetValue(type, out found)) return found;
			found = new List<Type>();
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
			{
				foreach (MethodBase m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Cast<MethodBase>()
					.Concat(t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
				{
					byte[] il = m.GetMethodBody() == null ? null : m.GetMethodBody().GetILAsByteArray();
					if (il == null) continue;
					for (int i = 0; i + 4 < il.Length; i++)
					{
						if (il[i] != 0x28 && il[i] != 0x6F) continue;
						MethodBase called;
						try { called = t.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1), t.GetGenericArguments(), m.IsGenericMethod ? m.GetGenericArguments() : null); }
						catch (Exception) { continue; }
						if (called.Name != "GetComponent" || !called.IsGenericMethod || !OnSelf(t, m, il, i)) continue;
						Type wanted = Concrete(called.GetGenericArguments()[0]);
						if (typeof(Component).IsAssignableFrom(wanted) && !wanted.IsAbstract && wanted != typeof(Transform)
							&& wanted.Assembly == typeof(Engine).Assembly && !found.Contains(wanted)) found.Add(wanted);
					}
				}
			}
			companions[type] = found;
			return found;
		}

		/// <summary>Whether the call at il[i] asks the script's own object: GetComponent&lt;T&gt;() on this, its transform or its gameObject.</summary>
		static bool OnSelf(Type t, MethodBase m, byte[] il, int i)
		{
			if (m.IsStatic) return false;
			if (i >= 1 && il[i - 1] == 0x02) return true;
			if (i < 6 || il[i - 6] != 0x02 || (il[i - 5] != 0x28 && il[i - 5] != 0x6F)) return false;
			try { string name = t.Module.ResolveMethod(BitConverter.ToInt32(il, i - 4)).Name; return name == "get_transform" || name == "get_gameObject"; }
			catch (Exception) { return false; }
		}

		static void Fill(Component c, int depth, List<Component> chain)
		{
			if (!(c is MonoBehaviour) || depth > 6) return;
			foreach (Type companion in Companions(c.GetType())) if (c.gameObject.GetComponent(companion) == null) c.gameObject.AddComponent(companion);
			chain.Add(c);
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type type = f.FieldType;
				bool isComponent = typeof(Component).IsAssignableFrom(type);
				if (!isComponent && type != typeof(GameObject)) continue;
				if ((Object)f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector), false)) continue;
				if (isComponent)
				{
					Component shared = chain.FirstOrDefault(x => type.IsInstanceOfType(x)) ?? Shared(type);
					if (shared != null) { f.SetValue(c, shared); continue; }
					if (NotFilled.Any(t => t.IsAssignableFrom(type))) continue;
				}
				string childName = char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1);
				bool asset = c.gameObject.isAsset || f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
				bool wasAsset = CreatingAsset;
				CreatingAsset = asset;
				building++;
				GameObject child = new GameObject(childName);
				child.transform.SetParent(c.transform, false);
				Component made = null;
				if (isComponent)
				{
					made = type == typeof(Transform) ? child.transform : child.AddComponent(Concrete(type));
				}
				building--;
				f.SetValue(c, isComponent ? (object)made : child);
				if (made != null) Fill(made, depth + 1, chain.ToList());
				CreatingAsset = wasAsset;
			}
		}

		static Type Concrete(Type t)
		{
			if (!t.IsAbstract) return t;
			if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
			if (t == typeof(Renderer)) return typeof(MeshRenderer);
			return t;
		}

		/// <summary>The main script of a scene root or a kept object: the managers that fields point at, not copies.</summary>
		static Component Shared(Type type)
		{
			foreach (GameObject g in objects)
			{
				if (g.destroyed || g.transform.parent != null || g.components.Count < 2) continue;
				if (type.IsInstanceOfType(g.components[1])) return g.components[1];
			}
			return null;
		}

		//----------------- instantiate, destroy, scenes

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				// An asset (a texture): a copy of its own, named as Unity names a clone.
				Object clone = original.MemberwiseCopy();
				clone.id = Object.NewId();
				clone.name = original.name + "(Clone)";
				if (clone is Texture2D) ((Texture2D)clone).SetPixels(((Texture2D)original).GetPixels());
				return clone;
			}
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			bool wasAsset = CreatingAsset;
			CreatingAsset = false;
			GameObject copy;
			try
			{
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
				{
					if (pair.Key is MonoBehaviour) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			finally
			{
				building--;
				CreatingAsset = wasAsset;
			}
			copy.name = source.name + "(Clone)";
			if (source.isAsset) Debug.Log("Instantiate " + source.name);
			copy.activeSelfFlag = source.activeSelfFlag;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Refresh(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made;
				if (c is MonoBehaviour)
				{
					made = (Component)Activator.CreateInstance(c.GetType(), true);
					((MonoBehaviour)made).enabledFlag = ((MonoBehaviour)c).enabledFlag;
				}
				else
				{
					made = (Component)c.MemberwiseCopy();
					made.id = Object.NewId();
					made.destroyed = false;
				}
				made.gameObjectRef = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = value as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (t > 0) delayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (obj is Transform) go = ((Transform)obj).gameObject;
			if (go == null)
			{
				Component c = obj as Component;
				if (c == null) { obj.destroyed = true; return; }
				EndComponent(c);
				c.gameObject.components.Remove(c);
				return;
			}
			List<Transform> tree = go.transform.SelfAndDescendants().ToList();
			foreach (Transform t in tree) foreach (Component c in t.gameObject.components.ToList()) if (c is MonoBehaviour) EndComponent(c);
			foreach (Transform t in tree)
			{
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				t.gameObject.destroyed = true;
			}
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			objects.RemoveAll(g => g.destroyed);
		}

		static void EndComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.destroyed)
			{
				if (b.live) { b.live = false; Call(b, "OnDisable"); }
				if (b.awoken) Call(b, "OnDestroy");
				StopCoroutines(b, x => true);
				invokes.RemoveAll(i => i.Owner == b);
			}
			c.destroyed = true;
		}

		internal static void KeepOnLoad(Object obj)
		{
			GameObject go = obj is GameObject ? (GameObject)obj : ((Component)obj).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		internal static void LoadLevel(string name) { pendingLevel = name; }

		/// <summary>Builds a scene now: the start's first scene, and each level load at the end of a frame.</summary>
		public static void LoadScene(string name)
		{
			if (!SceneNames.Contains(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
			Physics2D.Reset();
			Application.loadedLevelName = name;
			Debug.Log("Application.LoadLevel(\"" + name + "\")");
			if (SceneBuilder != null) SceneBuilder(name);
		}

		//----------------- invoke and coroutines

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
			c.Stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.Owner == owner && which(c)).ToList())
			{
				c.Done = true;
				coroutines.Remove(c);
			}
		}

		static void Advance(Coroutine c)
		{
			while (true)
			{
				IEnumerator top = c.Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); more = false; c.Stack.Clear(); }
				if (!more)
				{
					if (c.Stack.Count > 0) c.Stack.Pop();
					if (c.Stack.Count == 0) { c.Done = true; coroutines.Remove(c); return; }
					continue;
				}
				object wait = top.Current;
				if (wait is IEnumerator) { c.Stack.Push((IEnumerator)wait); continue; }
				c.Wait = wait;
				c.WaitStart = Time.time;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time - c.WaitStart >= ((WaitForSeconds)w).seconds - 1e-5f;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).Done;
			// Any other yield value, including null and WaitForFixedUpdate, resumes in the next
			// frame's pass after Update. Unity resumes WaitForFixedUpdate right after FixedUpdate.
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.Done || !coroutines.Contains(c) || c.Owner.destroyed || c.Started == Time.frameCount) continue;
				if (Ready(c, endOfFrame)) Advance(c);
			}
		}

		//----------------- the frame

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToList())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.live && !b.destroyed) list.Add(b);
				}
			}
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (!b.live || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				// A script made during this frame (in another's Start) still gets its Start before its first update.
				if (!b.started) { b.started = true; Call(b, "Start"); }
				Call(b, message);
			}
		}

		/// <summary>One frame of Unity's player loop, dt seconds of unscaled simulated time.</summary>
		public static void Step(float dt = 1f / 60f)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			foreach (Coroutine c in coroutines) c.Started = -1;
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.started || !b.live) continue;
				b.started = true;
				Call(b, "Start");
			}
			Time.fixedSteps += Time.deltaTime;
			int fixedCount = 0;
			// At most four FixedUpdate passes run per frame, and any backlog above one fixed step
			// is dropped on the following lines. Unity limits catch-up by Time.maximumDeltaTime
			// instead.
			while (Time.fixedSteps >= Time.fixedDeltaTime && fixedCount < 4)
			{
				Time.fixedSteps -= Time.fixedDeltaTime;
				fixedCount++;
				Each("FixedUpdate");
			}
			if (Time.fixedSteps > Time.fixedDeltaTime) Time.fixedSteps = 0;
			// Trigger messages go out once per frame, after the FixedUpdate passes, even when none
			// or several of them ran. Unity sends them from each physics step.
			Physics2D.SendTriggers();
			Each("Update");
			foreach (InvokeEntry i in invokes.Where(i => i.Due <= Time.time + 1e-5f).ToList())
			{
				if (!invokes.Contains(i)) continue;
				if (i.Repeat > 0) i.Due += i.Repeat; else invokes.Remove(i);
				if (!i.Owner.destroyed && !Call(i.Owner, i.Method)) Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called.");
			}
			RunCoroutines(false);
			Each("LateUpdate");
			Each("OnGUI");
			RunCoroutines(true);
			foreach (KeyValuePair<float, Object> d in delayedDestroys.Where(d => d.Key <= Time.time).ToList())
			{
				delayedDestroys.Remove(d);
				Destroy(d.Value, 0);
			}
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-6f; t += dt) Step(dt);
		}

		/// <summary>Runs frames until the condition holds or the simulated seconds run out; returns whether it held.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds; t += dt)
			{
				if (condition()) return true;
				Step(dt);
			}
			return condition();
		}

		/// <summary>Sends OnApplicationPause / OnApplicationQuit to every live behaviour.</summary>
		public static void SendToAll(string message, object arg = null)
		{
			foreach (MonoBehaviour b in LiveBehaviours()) Call(b, message, arg, arg != null);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal string MethodName;
		internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
		internal object Wait;
		internal float WaitStart;
		internal bool Done;
		internal int Started = Time.frameCount;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}
