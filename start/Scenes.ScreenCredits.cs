using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Credits and kids' guide side by side in the sliding content (the guide 2500 to the left). KidsGuideContent sits
	/// on the screen's root, so its Start fills the table before KidsGuide's Start reads it. Each language's credits
	/// hold a text link; the guide's item is a prefab.
	/// </summary>
	static void TweakScreenCredits()
	{
		ScreenCredits screen = Find<ScreenCredits>();
		screen.gameObject.AddComponent<KidsGuideContent>();
		screen.creditsScrollContainer.transform.SetParent(screen.screenContent.transform, false);
		screen.kidsGuide.transform.SetParent(screen.screenContent.transform, false);
		screen.kidsGuide.transform.localPosition = new Vector3(-2500f, 0f, 0f);

		CreditsScrollContainer credits = screen.creditsScrollContainer;
		Object.DestroyImmediate(credits.currentContent);
		credits.currentContent = credits.contentEN;
		credits.kidsGuideViewBtn.name = "ViewBtn";
		credits.kidsGuideViewBtn.transform.SetParent(credits.kidsGuideBox.transform, false);
		foreach (GameObject content in new[] { credits.contentEN, credits.contentES })
		{
			GameObject link = new GameObject("CreditsLink", typeof(CreditsTextLink), typeof(tk2dUIItem), typeof(BoxCollider2D));
			link.transform.SetParent(content.transform, false);
			link.GetComponent<CreditsTextLink>().URL = "https://www.example.org/credits";
		}

		KidsGuideScroller scroller = screen.kidsGuide.kidsGuideScroller;
		Object.DestroyImmediate(scroller.kidsGuideItem.gameObject);
		scroller.kidsGuideItem = (KidsGuideItem)Resources.Load("KidsGuideItem", typeof(KidsGuideItem));
	}

	/// <summary>The link texts sit inside their links, which carry the hit boxes the item sizes.</summary>
	static void PrefabKidsGuideItem(GameObject prefab)
	{
		KidsGuideItem item = prefab.GetComponent<KidsGuideItem>();
		item.websiteURLTXT.transform.SetParent(item.websiteURL.transform, false);
		item.appURLTXT.transform.SetParent(item.appURL.transform, false);
		item.websiteURL.gameObject.AddComponent<BoxCollider2D>();
		item.appURL.gameObject.AddComponent<BoxCollider2D>();
	}
}
