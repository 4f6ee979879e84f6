using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the program as the start does, in fresh data folders, with the content server stand-in (stubs/server)
/// served on 127.0.0.1 through the start's setting.
/// </summary>
public static class Harness
{
	static Process server;
	static string serverUrl;

	public static string ServerFolder { get { return Path.Combine(Path.GetDirectoryName(SourceFolder()), "..", "stubs", "server"); } }
	static string SourceFolder([System.Runtime.CompilerServices.CallerFilePath] string path = "") { return path; }

	/// <summary>Starts python3's http.server on a free port once, and points the setting at it.</summary>
	public static void StartServer()
	{
		if (server == null || server.HasExited)
		{
			TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory \"" + ServerFolder + "\"")
			{
				RedirectStandardError = true,
				RedirectStandardOutput = true,
			});
			server.ErrorDataReceived += (s, e) => { };
			server.BeginErrorReadLine();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server.Kill(); } catch (Exception) { } };
			serverUrl = "http://127.0.0.1:" + port + "/";
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", port)) break; }
				catch (SocketException) { System.Threading.Thread.Sleep(100); }
			}
		}
		Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", serverUrl);
	}

	/// <summary>A stopped server: the setting points at a port where nothing listens.</summary>
	public static void NoServer()
	{
		TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", "http://127.0.0.1:" + port + "/");
	}

	/// <summary>New, empty persistent and data folders: a first start on a new device.</summary>
	public static string NewDevice()
	{
		string root = Path.Combine(Path.GetTempPath(), "app-tests", Guid.NewGuid().ToString("N"));
		Application.persistentDataPath = Path.Combine(root, "persistent");
		Application.dataPath = Path.Combine(root, "data");
		return root;
	}

	/// <summary>Boots from ScreenInit and runs until the home screen has started.</summary>
	public static ScreenHome BootToHome(float seconds = 40)
	{
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", seconds), "ScreenHome was not reached");
		Engine.Run(1);
		return UnityEngine.Object.FindObjectOfType<ScreenHome>();
	}

	public static bool Logged(string text) { lock (UnityEngine.Debug.Lines) return UnityEngine.Debug.Lines.Any(l => l.Contains(text)); }

	/// <summary>How many logged lines hold the text.</summary>
	public static int Count(string text) { lock (UnityEngine.Debug.Lines) return UnityEngine.Debug.Lines.Count(l => l.Contains(text)); }

	/// <summary>How many times the sound (its path under Sounds/) was played: the log's "Audio: path" lines.</summary>
	public static int Said(string sound) { return Count("Audio: " + sound); }

	/// <summary>How many times the English voice-over "vo" + "en" of any VO folder was played.</summary>
	public static int SaidVO(string vo) { lock (UnityEngine.Debug.Lines) return UnityEngine.Debug.Lines.Count(l => l.StartsWith("Audio: VO/") && l.Contains("/" + vo + "en")); }

	/// <summary>Boots to home (no server, a new device), runs atHome, clears the log and loads the game's scene as the hub's Play
	/// does, at the debugger's difficulty (0 = as a child starts); runs until the game is there and ready, and its intro is over
	/// (tap voice-overs play).</summary>
	public static T LoadGame<T>(string scene, int difficulty, Func<T, bool> ready, Action atHome = null) where T : GameBase
	{
		NoServer();
		NewDevice();
		BootToHome();
		if (atHome != null) atHome();
		lock (UnityEngine.Debug.Lines) UnityEngine.Debug.Lines.Clear();
		UnityEngine.Object.FindObjectOfType<PMDebugger>().difficultyToLoad = difficulty;
		Application.LoadLevel(scene);
		T game = null;
		Assert.True(Engine.RunUntil(() => (game = UnityEngine.Object.FindObjectOfType<T>()) != null && ready(game), 10));
		Engine.RunUntil(() => PMGameData.CAN_PLAY_TAP_VO, 5);
		return game;
	}

	/// <summary>A drag: the pointer pressed on the item and its tk2dUIItem pressed, moved to a point of the screen, let go there
	/// and the item released, with frames between.</summary>
	public static void Drag(Component item, Vector3 to)
	{
		Hold(item);
		Input.SetMouse(to, true);
		Engine.Step();
		Engine.Step();
		Input.SetMouse(to, false);
		Engine.Step();
		item.GetComponent<tk2dUIItem>().Release();
	}

	/// <summary>A drag onto the target (null: let go where it was pressed).</summary>
	public static void Drag(Component item, Component target) { Drag(item, Camera.main.WorldToScreenPoint((target == null ? item : target).transform.position)); }

	/// <summary>The pointer pressed on the item, and its tk2dUIItem pressed.</summary>
	public static void Hold(Component item)
	{
		Input.SetMouse(Camera.main.WorldToScreenPoint(item.transform.position), true);
		Engine.Step();
		item.GetComponent<tk2dUIItem>().Press();
	}

	/// <summary>A drag by the pointer alone: the item held (unless it is already), the pointer moved to a point of the world and
	/// kept there for some seconds, let go, then some seconds more; the tk2dUIItem is not released.</summary>
	public static void PointerDrag(Component item, Vector3 world, float moving, float settling, bool held = false)
	{
		if (!held) Hold(item);
		Input.SetMouse(Camera.main.WorldToScreenPoint(world), true);
		Engine.Run(moving);
		Input.SetMouse(Camera.main.WorldToScreenPoint(world), false);
		Engine.Run(settling);
	}

	/// <summary>Runs until the round ends: the game's round or difficulty is another than now, or the keep-playing pop-up is up.</summary>
	public static void RoundEnds(GameBase game, float seconds = 10)
	{
		int round = game.currentRound, difficulty = game.currentDifficulty;
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.currentDifficulty != difficulty || game.popUp != null, seconds), "the round did not end");
	}

	/// <summary>Answers the keep-playing pop-up: Yes runs until it is gone, No until the hub is loaded.</summary>
	public static void AnswerPopUp(GameBase game, bool yes)
	{
		if (yes)
		{
			game.popUp.yesBtn.Tap();
			Assert.True(Engine.RunUntil(() => game.popUp == null, 2));
		}
		else
		{
			game.popUp.noBtn.Tap();
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
		}
	}
}
