using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The persistent managers start inactive; ULSGooglePlay enables them. The splash has its sprite.</summary>
	static void TweakScreenInit()
	{
		ULSGooglePlay googlePlay = Find<ULSGooglePlay>();
		string[] managers = { "SaveManager", "SoundManager", "MMSManager", "BlackBox", "PMDebugger", "TooltipManager", "PMGoogleAnalytics", "CuriousFacebook" };
		googlePlay.objectsToEnable = managers.Select(n => GameObject.Find(n)).ToArray();
		foreach (GameObject manager in googlePlay.objectsToEnable) manager.SetActive(false);
		TweakDebugPanel();
	}
}
