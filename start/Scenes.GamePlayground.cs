using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The playground: one long strip in the scroller, the six left spots first, then the six right ones, each
	/// named as the round data's ITEM_LOCATION names it, with its scroll target, its explore voice-overs, both
	/// characters hidden behind it (their animator beside them), a hidden animal and a puff of three smoke
	/// particles. The drag reader sits beside the scroller; the answer spot and each spot's current character
	/// are the code's own.
	/// </summary>
	static void TweakGamePlayground()
	{
		PlaygroundScroller scroller = Find<GamePlayground>().scroller;
		Object.DestroyImmediate(scroller.mouseDirectionFinder.gameObject);
		scroller.gameObject.AddComponent<MouseDirectionFinder>();
		Object.DestroyImmediate(scroller.answerItem.gameObject);
		Spot(scroller.bushes, "bushes", -500, 0, "187", "184");
		Spot(scroller.bridge, "bridge", 300, 0, "195", "177");
		Spot(scroller.treeLeft, "tree_left", 1100, 0, "192", "183");
		Spot(scroller.slide, "slide", 1900, 0, "188", "182");
		Spot(scroller.rocks, "rocks", 2700, 0, "186", "179");
		Spot(scroller.picnicBasket, "picnic_basket", 3500, 0, "194", "178");
		Spot(scroller.boat, "boat", 5000, 0, "193", "174");
		Spot(scroller.treeRightTop, "tree_right_top", 5800, 300, "196", "176");
		Spot(scroller.treeRightBottom, "tree_right_bottom", 5800, -300, "191", "181");
		Spot(scroller.playhouse, "playhouse", 6800, 0, "189", "185");
		Spot(scroller.sandbox, "sandbox", 7800, 0, "197", "175");
		Spot(scroller.bench, "bench", 9000, 0, "190", "180");
	}

	static void Spot(PlaygroundItem item, string name, float x, float y, string correctExplore, string incorrectExplore)
	{
		item.name = name;
		item.transform.localPosition = new Vector3(x, y, 0);
		item.itemXScrollPos = Mathf.Clamp(-x, -8982, 0);
		item.incorrectVOEasyHard = "playground_171_";
		item.correctVOExplore = "playground_" + correctExplore + "_";
		item.incorrectVOExplore = "playground_" + incorrectExplore + "_";
		Object.DestroyImmediate(item.currentCharacter.gameObject);
		foreach (PlaygroundCharacter character in new[] { item.dee, item.del })
		{
			Object.DestroyImmediate(character.animator.gameObject);
			character.animator = character.GetComponent<tk2dSpriteAnimator>();
			character.animationID = 1;
			character.posHide = new Vector3(0, -150, 0);
			character.posShow = new Vector3(0, 150, 0);
			character.removeLeftPos = -4600;
			character.removeRightPos = -3900;
			character.gameObject.SetActive(false);
		}
		item.animal.hidePos = new Vector3(0, -100, 0);
		item.animal.showPos = new Vector3(0, 200, 0);
		item.animal.gameObject.SetActive(false);
		Engine.Build(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				GameObject puff = new GameObject("SmokeParticle", typeof(SmokeParticle));
				puff.transform.SetParent(item.smokeEmitter.transform, false);
				puff.transform.localPosition = new Vector3(-100 + i * 100, 0, 0);
				item.smokeEmitter.particlesArray.Add(puff.GetComponent<SmokeParticle>());
			}
		});
		foreach (SmokeParticle puff in item.smokeEmitter.particlesArray) puff.gameObject.SetActive(false);
		item.smokeEmitter.gameObject.SetActive(false);
	}
}
