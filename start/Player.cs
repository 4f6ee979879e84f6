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
		string server = ContentServer.TrimEnd('/') + "/";
		PMGameData.MMS_URL_INDEX = server + "cache/index.json";
		PMGameData.MMS_URL_CACHE = server + "cache/";
		PMGameData.MMS_URL_UPLOADS = server + "uploads/";
		Engine.LoadScene("ScreenInit");
	}

	/// <summary>
	/// Runs one line of an input script: "wait S", "tap Name", "click [X Y]", "key Escape", "until-scene Name [S]".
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

	/// <summary>A tap on the active object of that name (or path): its tk2dUIItem raises down, up and click, or NGUI's OnClick.</summary>
	public static bool Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Debug.LogError("Nothing to tap named " + name);
			return false;
		}
		Vector3 at = Camera.main.WorldToScreenPoint(target.transform.position);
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
