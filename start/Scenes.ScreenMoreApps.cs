using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The catalogue's fixed hosts stand for the content server stand-in, by the setting: the code's default
	/// catalogue address is served as moreapps/catalogue.json, the icons' host as the server's root.
	/// </summary>
	static void PrepareScreenMoreApps()
	{
		string server = Player.ContentServer.TrimEnd('/') + "/";
		WWW.Hosts["https://api.catalog.example/moreapps/google/"] = server + "moreapps/catalogue.json";
		WWW.Hosts["https://images.catalog.example/"] = server;
	}

	/// <summary>
	/// The more-apps root holds the managers, the request headers, a blank default icon, the close button and the
	/// four layouts (phone and tablet pairs, landscape then portrait), inactive until MAAppManager picks one. In each
	/// layout the featured grid sits in the horizontal scroll view that the dot bar follows; the small icons sit
	/// in the vertical part; the tablet ones page their featured cards. The current page and front dot are made at
	/// run time; the item prefabs are assets (the small icon's field name lacks "prefab").
	/// </summary>
	static void TweakScreenMoreApps()
	{
		MAAppManager app = Find<MAAppManager>();
		app.defaultGameIconTex = new Texture2D(128, 128);
		typeof(MAJsonDownloader).GetField("arrHeaders", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue(app.GetComponent<MAJsonDownloader>(), new[] { new HeaderType { header = "Accept", val = "application/json" } });
		new GameObject("CloseButton", typeof(MACloseButton)).transform.SetParent(app.transform, false);

		string[] names = { "PhoneLandscape", "PhonePortrait", "TabletLandscape", "TabletPortrait" };
		MALayoutMgr[] layouts = null;
		Engine.Build(() => layouts = names.Select(n => new GameObject(n, typeof(MALayoutMgr)).GetComponent<MALayoutMgr>()).ToArray());
		for (int i = 0; i < layouts.Length; i++)
		{
			MALayoutMgr layout = layouts[i];
			bool landscape = i % 2 == 0;
			layout.transform.SetParent(app.transform, false);
			layout.gameObject.SetActive(false);
			layout.refAspectRatio = landscape ? 4f / 3f : 3f / 4f;
			layout.bUseTabletLayout = i >= 2;
			layout.bUseYUpdateLogic = i == 3;
			layout.numFeaturedMaxSubItems = i == 3 ? 4 : 3;
			layout.deltaFeaturedSubItem = i == 3 ? new Vector3(300, 250, 0) : new Vector3(600, 0, 0);
			layout.parentFeaturedItem.cellWidth = landscape ? 2048 : 1536;
			layout.deltaPosNormalItem = new Vector3(400, -300, 0);
			layout.transRefNormalItem.localPosition = new Vector3(-400, 0, 0);
			layout.transNoFeaturedItem.localPosition = new Vector3(0, 300, 0);

			UIScrollView scroll = layout.hzScalingFix.gameObject.AddComponent<UIScrollView>();
			layout.parentFeaturedItem.transform.SetParent(layout.hzScalingFix, false);
			layout.parentNormalItem.SetParent(layout.vertScalingFix, false);
			layout.BotBar.SetParent(layout.vertScalingFix, false);
			MADotBar dots = layout.transform.Find("HzDotBar").GetComponent<MADotBar>();
			Object.DestroyImmediate(dots.targetScrollView.gameObject);
			Object.DestroyImmediate(dots.targetGrid.gameObject);
			dots.targetScrollView = scroll;
			dots.targetGrid = layout.parentFeaturedItem;
			dots.deltaPos = new Vector3(40, 0, 0);

			Object.DestroyImmediate(layout.lastActiveFeaturedParent.gameObject);
			Object.DestroyImmediate(dots.transFrontDot.gameObject);
			Object.DestroyImmediate(layout.prefabFeaturedItem.gameObject);
			Object.DestroyImmediate(layout.prefebNormalItem.gameObject);
			layout.prefabFeaturedItem = Resources.Load<MAFeaturedItem>("MoreApps/FeaturedItem");
			layout.prefebNormalItem = Resources.Load<MASmallIconItem>("MoreApps/SmallIconItem");
		}
		app.guiPhoneMgrs = new[] { layouts[0], layouts[1] };
		app.guiTabletMgr = new[] { layouts[2], layouts[3] };
	}

	/// <summary>A featured card: a short description, and six store buttons (hidden until filled), each with its label.</summary>
	static void PrefabFeaturedItem(GameObject prefab)
	{
		MAFeaturedItem item = prefab.GetComponent<MAFeaturedItem>();
		item.numMaxDescChars = 40;
		item.buttons = Enumerable.Range(0, 6).Select(i =>
		{
			GameObject button = new GameObject("Button" + i, typeof(MAUrlButton));
			button.transform.SetParent(prefab.transform, false);
			new GameObject("Label", typeof(UILabel)).transform.SetParent(button.transform, false);
			button.SetActive(false);
			return button.GetComponent<MAUrlButton>();
		}).ToArray();
	}
}
