// Stand-in for GooglePlayDownloader (expansion files); the device's storage is a folder on this machine.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	const string MAIN_FILE = "main.1.obb";

	public static bool RunningOnAndroid()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	// The expansion folder: persistentDataPath/obb.
	public static string GetExpansionFilePath()
	{
		string path = Path.Combine(Application.persistentDataPath, "obb");
		Directory.CreateDirectory(path);
		return path;
	}

	// The main file's path if it is there, else null.
	public static string GetMainOBBPath(string expansionFilePath)
	{
		string path = Path.Combine(expansionFilePath, MAIN_FILE);
		return File.Exists(path) ? path : null;
	}

	// Downloads (writes) the main file into the expansion folder.
	public static void FetchOBB()
	{
		string path = Path.Combine(GetExpansionFilePath(), MAIN_FILE);
		Debug.Log("GooglePlayDownloader.FetchOBB -> " + path);
		File.WriteAllText(path, "expansion file");
	}
}
