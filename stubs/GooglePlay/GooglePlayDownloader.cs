// Stand-in for GooglePlayDownloader (expansion files); the device's storage is a folder on this machine, where a test
// or a user may put the main file; the store's download is refused (unpaid).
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

	// The download comes from the app store behind its licence check, and the store answers unpaid: nothing is fetched.
	public static void FetchOBB()
	{
		Debug.Log("GooglePlayDownloader.FetchOBB: the download was refused (not licensed)");
	}
}
