using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part of the start: applies the settings, loads the first scene, ScreenInit, and runs
/// frames, fed by a short input script.
/// </summary>
public static class Player
{
	/// <summary>The setting that points the code's fixed content-server addresses at this machine.</summary>
	public static string ContentServer
	{
		get { return Environment.GetEnvironmentVariable("CONTENT_SERVER_URL") ?? "http://127.0.0.1:8765/"; }
	}

	static List<KeyValuePair<FieldInfo, object>> firstStatics;

	/// <summary>
	/// The program's static fields as a new process has them: taken at the first boot, put back at the next
	/// (the tests boot many times in one process). Collections get their first contents back.
	/// </summary>
	static void ResetStatics()
	{
		if (firstStatics == null)
		{
			firstStatics = typeof(ScreenInit).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly)
				.Select(f => new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null)))).ToList();
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstStatics) first.Key.SetValue(null, Copy(first.Value));
	}

	static object Copy(object value)
	{
		if (value is System.Collections.ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
		return value is Array ? ((Array)value).Clone() : value;
	}

	public static void Boot()
	{
		ResetStatics();
		Engine.Reset();
		Holoville.HOTween.HOTween.Kill();
		Engine.SceneBuilder = Scenes.Build;
		Resources.PrefabBuilder = Scenes.BuildPrefab;
		Engine.NotFilled.UnionWith(new[] { typeof(GameBase), typeof(ScreenBase), typeof(LoadingScreen), typeof(PopUp), typeof(WhiteRing) });
		Engine.SceneNames.UnionWith(Scenes.Names);
		string server = ContentServer.TrimEnd('/') + "/";
		PMGameData.FACEBOOK_SHARE_DEFAULT_IMAGE_URL = PMGameData.FACEBOOK_SHARE_DEFAULT_IMAGE_URL.Replace(PMGameData.MMS_URL_UPLOADS, server + "uploads/");
		PMGameData.MMS_URL_INDEX = server + "cache/index.json";
		PMGameData.MMS_URL_CACHE = server + "cache/";
		PMGameData.MMS_URL_UPLOADS = server + "uploads/";
		Engine.LoadScene("ScreenInit");
	}

	/// <summary>
	/// Runs one line of an input script: "wait S", "tap Name", "drag Name (Name | X Y) [S]", "look", "click [X Y]",
	/// "key Escape", "push Text", "until-scene Name [S]". A name may be a path, and "Name#N" is the N-th of that name as look lists them.
	/// Returns false when a line could not be carried out.
	/// </summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		Debug.Log("> " + line.Trim());
		switch (words[0])
		{
			case "wait":
				Engine.Run(Seconds(words, 1, 1));
				return true;
			case "tap":
				return Tap(string.Join(" ", words.Skip(1)));
			case "drag":
				return Drag(words.Skip(1).ToArray());
			case "look":
				Look();
				return true;
			case "push":
				Parse.ParsePush.SimulateReceived(new Dictionary<string, object> { { "alert", string.Join(" ", words.Skip(1)) } });
				Engine.Step();
				return true;
			case "click":
				Vector3 at = words.Length >= 3 ? new Vector3(Seconds(words, 1, 0), Seconds(words, 2, 0), 0) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
				Input.SetMouse(at, true);
				Engine.Step();
				Input.SetMouse(at, false);
				Engine.Step();
				return true;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				Engine.Step();
				Engine.Step();
				return true;
			case "until-scene":
				bool reached = Engine.RunUntil(() => Application.loadedLevelName == words[1], Seconds(words, 2, 30));
				if (!reached) Debug.LogError("Scene " + words[1] + " was not reached");
				return reached;
			default:
				Debug.LogError("Unknown command: " + line);
				return false;
		}
	}

	static float Seconds(string[] words, int index, float fallback)
	{
		float value;
		return words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
	}

	/// <summary>The objects a tap or a drag can reach (an enabled tk2dUIItem or 2D collider), active, in the scene's order.</summary>
	static List<GameObject> Reachable()
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g =>
			g.GetComponents<tk2dUIItem>().Any(i => i.enabled) || g.GetComponents<Collider2D>().Any(c => c.enabled)).ToList();
	}

	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>The active object of that name or path; "Name#N" (or "Path#N") is the N-th reachable one of that name, as Look numbers them.</summary>
	static GameObject Resolve(string name)
	{
		int hash = name.LastIndexOf('#'), n;
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
		{
			string plain = name.Substring(0, hash);
			GameObject[] named = Reachable().Where(g => g.name == plain.Substring(plain.LastIndexOf('/') + 1)).ToArray();
			GameObject found = n >= 1 && n <= named.Length ? named[n - 1] : null;
			return found != null && ("/" + PathOf(found.transform)).EndsWith("/" + plain) ? found : null;
		}
		return GameObject.Find(name);
	}

	static Vector3 ScreenPoint(GameObject target)
	{
		return Camera.main.WorldToScreenPoint(target.transform.position);
	}

	/// <summary>Prints each reachable object by its path ("#N" where its name repeats), screen point and the sprites it shows, then the texts shown.</summary>
	static void Look()
	{
		List<GameObject> reachable = Reachable();
		foreach (GameObject g in reachable)
		{
			List<GameObject> same = reachable.Where(o => o.name == g.name).ToList();
			string label = same.Count > 1 ? "#" + (same.IndexOf(g) + 1) : string.Empty;
			Vector3 at = ScreenPoint(g);
			string[] shows = g.GetComponentsInChildren<tk2dBaseSprite>().Select(sprite => sprite.GetCurrentSpriteDef().name).Where(n => n != string.Empty).Distinct().ToArray();
			Debug.Log("look: " + PathOf(g.transform) + label + " at " + Mathf.RoundToInt(at.x) + " " + Mathf.RoundToInt(at.y) + (shows.Length > 0 ? " shows " + string.Join(", ", shows) : string.Empty));
		}
		foreach (tk2dTextMesh text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>()) Debug.Log("look: " + PathOf(text.transform) + " says \"" + text.text + "\"");
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>()) Debug.Log("look: " + PathOf(label.transform) + " says \"" + label.text + "\"");
	}

	/// <summary>A tap on the active object of that name (or path): its tk2dUIItem raises down, up and click, or NGUI's OnClick.</summary>
	public static bool Tap(string name)
	{
		GameObject target = Resolve(name);
		if (target == null)
		{
			Debug.LogError("Nothing to tap named " + name);
			return false;
		}
		Vector3 at = ScreenPoint(target);
		Input.SetMouse(at, true);
		Engine.Step();
		tk2dUIItem item = target.GetComponent<tk2dUIItem>();
		if (item != null) item.Press();
		Input.SetMouse(at, false);
		Engine.Step();
		if (item != null) item.Release();
		else target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
		return true;
	}

	/// <summary>
	/// "drag FROM TO [S]", TO an object or a screen point "X Y": the pointer pressed on FROM (its tk2dUIItem pressed), moved in a
	/// straight line, a frame at a time, to TO, kept there S seconds (a few frames by default) and let go (the item released).
	/// </summary>
	static bool Drag(string[] args)
	{
		GameObject from = args.Length >= 2 ? Resolve(args[0]) : null;
		float x = 0, y = 0;
		bool point = args.Length >= 3 && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(args[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
		GameObject to = point ? null : (args.Length >= 2 ? Resolve(args[1]) : null);
		if (from == null || (!point && to == null))
		{
			Debug.LogError("Nothing to drag named " + string.Join(" ", args));
			return false;
		}
		Vector3 start = ScreenPoint(from), end = point ? new Vector3(x, y, 0) : ScreenPoint(to);
		float stay = Seconds(args, point ? 3 : 2, 0.1f);
		Input.SetMouse(start, true);
		Engine.Step();
		tk2dUIItem item = from.GetComponent<tk2dUIItem>();
		if (item != null) item.Press();
		int frames = Mathf.Max(6, (int)Math.Ceiling(Vector3.Distance(start, end) / 30f));
		for (int i = 1; i <= frames; i++)
		{
			Input.SetMouse(Vector3.Lerp(start, end, (float)i / frames), true);
			Engine.Step();
		}
		Engine.Run(stay);
		Input.SetMouse(end, false);
		Engine.Step();
		if (item != null) item.Release();
		Engine.Step();
		return true;
	}

	public static int Main(string[] args)
	{
		string script = null;
		float seconds = 30;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--script" && i + 1 < args.Length) script = args[++i];
			else if (args[i] == "--seconds" && i + 1 < args.Length) seconds = float.Parse(args[++i], CultureInfo.InvariantCulture);
		}
		Boot();
		if (script != null)
		{
			foreach (string line in File.ReadAllLines(script))
			{
				Command(line);
				if (Engine.QuitRequested) break;
			}
		}
		for (float t = 0; t < seconds && !Engine.QuitRequested; t += 1f / 60f) Engine.Step();
		Engine.SendToAll("OnApplicationQuit");
		return 0;
	}
}
