// Stand-in for CryptoPlayerPrefs / CryptoPlayerPrefsX: values kept, unencrypted, in UnityEngine.PlayerPrefs.
using UnityEngine;

public static class CryptoPlayerPrefs
{
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetString(string key, string val)
	{
		PlayerPrefs.SetString(key, val);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void SetInt(string key, int val)
	{
		PlayerPrefs.SetInt(key, val);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}

public static class CryptoPlayerPrefsX
{
	public static void SetBool(string key, bool val)
	{
		PlayerPrefs.SetInt(key, val ? 1 : 0);
	}

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) == 1;
	}
}
