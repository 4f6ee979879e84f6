using UnityEngine;

public static partial class Scenes
{
	/// <summary>The loader spins until loading completes; its close clip then ends it.</summary>
	static void PrefabLoadingScreen(GameObject prefab)
	{
		prefab.GetComponent<LoadingScreen>().animator.clips.Add(new tk2dSpriteAnimationClip { name = "LoaderOpenSpin", frames = new string[12], wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop });
	}
}
