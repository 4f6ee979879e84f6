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
}
