// Stand-in for the Unity engine (UnityEngine): Time, Input, Application, Screen, Debug, PlayerPrefs,
// QualitySettings, Physics and the attributes and enums the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		internal static float fixedSteps;

		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset()
		{
			time = deltaTime = fixedSteps = 0;
			frameCount = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, LeftShift, RightShift, LeftControl, RightControl,
		UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1
	}

	public static class Input
	{
		static Vector3 nextMouse, mouse;
		static bool nextHeld, held, wasHeld;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>(), oldKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> taps = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike Unity, which
		/// reports them; the Down and Up forms below do the same.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !oldKeys.Contains(key); }

		/// <summary>Stand-in: the pointer and button from the next frame on (the start's input script, the tests).</summary>
		public static void SetMouse(Vector3 position, bool pressed) { nextMouse = position; nextHeld = pressed; }
		/// <summary>Stand-in: holds a key down for the next frame, then lets it go.</summary>
		public static void PressKey(KeyCode key) { nextKeys.Add(key); taps.Add(key); }

		internal static void BeginFrame()
		{
			wasHeld = held;
			held = nextHeld;
			mouse = nextMouse;
			oldKeys.Clear();
			oldKeys.UnionWith(keys);
			keys.Clear();
			keys.UnionWith(nextKeys);
			nextKeys.ExceptWith(taps);
			taps.Clear();
		}
		internal static void Reset()
		{
			nextMouse = mouse = Vector3.zero;
			nextHeld = held = wasHeld = false;
			nextKeys.Clear(); keys.Clear(); oldKeys.Clear(); taps.Clear();
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		static string persistent, data;
		static RuntimePlatform? platformSet;
		/// <summary>Stand-in: the setting UNITY_PLATFORM (a RuntimePlatform name), or a test's own; the device stand-ins follow it.</summary>
		public static RuntimePlatform platform
		{
			get { return platformSet ?? (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Environment.GetEnvironmentVariable("UNITY_PLATFORM") ?? "LinuxPlayer"); }
			set { platformSet = value; }
		}
		/// <summary>
		/// Starts at 0, where Unity's default is -1.
		/// </summary>
		public static int targetFrameRate { get; set; }
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static string persistentDataPath
		{
			get { return Folder(ref persistent, "UNITY_PERSISTENT_DATA_PATH", "persistent"); }
			set { persistent = value; PlayerPrefs.Reload(); }
		}
		public static string dataPath
		{
			get { return Folder(ref data, "UNITY_DATA_PATH", "data"); }
			set { data = value; }
		}
		static string Folder(ref string field, string setting, string name)
		{
			if (field == null) field = Environment.GetEnvironmentVariable(setting) ?? Path.Combine(Directory.GetCurrentDirectory(), ".appdata", name);
			Directory.CreateDirectory(field);
			return field;
		}
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Only logs the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		/// <summary>Stand-in: the settings UNITY_SCREEN_WIDTH, UNITY_SCREEN_HEIGHT and UNITY_SCREEN_DPI, by default a 2048x1536 tablet at 264 dpi.</summary>
		public static int width { get; } = (int)Setting("UNITY_SCREEN_WIDTH", 2048);
		public static int height { get; } = (int)Setting("UNITY_SCREEN_HEIGHT", 1536);
		public static float dpi { get; } = Setting("UNITY_SCREEN_DPI", 264);
		static float Setting(string name, float fallback)
		{
			float value;
			return float.TryParse(Environment.GetEnvironmentVariable(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
		}
		/// <summary>Stand-in: the way the screen is held follows its size, landscape when it is wider than it is high.</summary>
		public static ScreenOrientation orientation { get { return width >= height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class Debug
	{
		/// <summary>Stand-in: every line logged, for the tests.</summary>
		public static readonly List<string> Lines = new List<string>();
		static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			lock (Lines)
			{
				Lines.Add(line);
				if (Lines.Count > 20000) Lines.RemoveRange(0, 10000);
			}
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,7:F2}] {1}", Time.time, line));
		}
		public static void Log(object message) { Write("", message); }
		/// <summary>
		/// The context object is ignored; Unity uses it to point at that object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		/// <summary>
		/// Only logs a line, where Unity pauses the editor.
		/// </summary>
		public static void Break() { Write("", "Debug.Break"); }
		public static void DebugBreak() { Write("", "Debug.DebugBreak"); }
	}

	/// <summary>Kept in a file under persistentDataPath, written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload() { values = null; }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				}
				return values;
			}
		}
		static void Set(string key, string value)
		{
			if (!Values.ContainsKey(key)) Debug.Log("PlayerPrefs: " + key + " stored");
			Values[key] = value;
			Save();
		}
		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			int v; return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
