using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// ScreenInit's debug panel as its scene holds it: the show/hide and problem set buttons carry the names
	/// PMDebugger reads, the rest sit under its content, held hidden until the show/hide button opens it, and each round button knows its difficulty.
	/// MMSManager's kept object also holds PushBehaviour, which hands received pushes to the Android helper.
	/// </summary>
	static void TweakDebugPanel()
	{
		PMDebugger debugger = Find<PMDebugger>();
		debugger.showHideBtn.name = "ShowHideRadioBtn";
		debugger.variableBtn1.name = "VariableRadioBtn1";
		debugger.variableBtn2.name = "VariableRadioBtn2";
		foreach (Transform child in debugger.transform.Cast<Transform>().ToList())
		{
			if (child != debugger.showHideBtn.transform && child != debugger.content.transform) child.SetParent(debugger.content.transform, false);
		}
		debugger.content.SetActive(false);
		string[] difficulties = { "Easy", "Hard", "Explore", "Freeplay" };
		foreach (PMRadioBtn btn in debugger.GetComponentsInChildren<PMRadioBtn>(true))
		{
			btn.btnDifficulty = Array.FindIndex(difficulties, d => btn.name.StartsWith(d)) + 1;
		}
		Find<MMSManager>().gameObject.AddComponent<PushBehaviour>();
	}
}
