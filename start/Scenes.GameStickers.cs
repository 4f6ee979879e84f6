using UnityEngine;

public static partial class Scenes
{
	/// <summary>The placed sticker, the bank's thumb and the snowflake are prefabs the code instantiates; no sticker is held at the start.</summary>
	static readonly System.Type[] stickerPrefabs = { typeof(BankItemFull), typeof(BankItemThumb), typeof(StickerSnowflake) };

	static void PrepareGameStickers()
	{
		Engine.NotFilled.UnionWith(stickerPrefabs);
	}

	/// <summary>
	/// Stickers: the season pages side by side 2727 apart in the seasonal containers, the current season the
	/// last, Summer, with their ambient animations; the placed stickers' container; the bank at the bottom edge,
	/// sliding up 400 to open, with its thumbs' row and the row's own direction finder; one trash button (the
	/// game's, the bank's and the container's), behind the stickers dragged over it; the swipe detector reading
	/// the game's direction finder.
	/// </summary>
	static void TweakGameStickers()
	{
		GameStickers game = Find<GameStickers>();
		game.currentSeason = StickerSeason.Summer;
		Component[] pages = { null, game.seasonContainerFall, game.seasonContainerWinter, game.seasonContainerSpring, game.seasonContainerSummer };
		for (int i = 0; i < pages.Length; i++)
		{
			Transform page = i == 0 ? game.seasonContainerDefault.transform : pages[i].transform;
			page.SetParent(game.seasonalContainers.transform, false);
			page.localPosition = new Vector3(i * 2727, 0, 0);
		}
		FallTree(game.seasonContainerFall.treeLeft, -700);
		FallTree(game.seasonContainerFall.treeRight, 700);
		StickerSnowEmitter snow = null;
		Engine.Build(() =>
		{
			snow = Ambient<StickerSnowEmitter>(game.seasonContainerWinter, "SnowEmitter", new Vector3(0, -768, 0));
			Ambient<StickersSummerSand>(game.seasonContainerSummer, "Sand", new Vector3(-91.1f, -103.6f, 1020));
			StickersSummerWave waves = Ambient<StickersSummerWave>(game.seasonContainerSummer, "Waves", new Vector3(0, -300, 0));
			waves.isContainer = true;
			Ambient<StickersSummerWave>(waves, "Wave", Vector3.zero);
			Ambient<StickerSparkle>(game.seasonContainerSummer, "Sparkle", new Vector3(300, -200, 0));
			for (int side = -1; side <= 1; side += 2)
			{
				StickersWaterfallMist mist = Ambient<StickersWaterfallMist>(game.seasonContainerSummer, "WaterfallMist", Vector3.zero);
				mist.isFlipped = side > 0;
				mist.startDelay = side > 0 ? 1 : 0;
				mist.startPosition = new Vector3(side * 100, 200, 0);
				mist.endPosition = new Vector3(side * 250, 0, 0);
				mist.startScale = new Vector3(0.5f, 0.5f, 1);
				mist.endScale = new Vector3(1.5f, 1.5f, 1);
			}
		});
		snow.snowflake = Resources.Load("Stickers/StickerSnowflake", typeof(StickerSnowflake)) as StickerSnowflake;

		StickersBank bank = game.stickersBank;
		BankItemsScrollContainer row = bank.bankItemsScrollContainer;
		GameObject anchor = new GameObject("LowerCenterAnchor", typeof(tk2dCameraAnchor));
		anchor.transform.SetParent(game.transform, false);
		bank.transform.SetParent(anchor.transform, false);
		Same(ref bank.bankItemsContainer, game.bankItemsContainer);
		Same(ref row.mouseDirectionFinder, row.gameObject.AddComponent<MouseDirectionFinder>());
		Same(ref game.swipeDetector.MDF, game.MDF);
		BankItemFull full = Resources.Load("Stickers/BankItemFull", typeof(BankItemFull)) as BankItemFull;
		BankItemThumb thumb = Resources.Load("Stickers/BankItemThumb", typeof(BankItemThumb)) as BankItemThumb;
		game.bankItemFull = bank.bankItemFull = row.bankItemFull = game.bankItemsContainer.bankItemFull = full;
		game.bankItemThumb = row.bankItemThumb = thumb;

		tk2dUIItem trash = game.trashBtn;
		trash.transform.localPosition = new Vector3(880, -620, 500);
		trash.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200, 200);
		StickersTrashBtn trashIcon = trash.gameObject.AddComponent<StickersTrashBtn>();
		trashIcon.icon = new GameObject("Icon", typeof(tk2dSprite)).GetComponent<tk2dSprite>();
		trashIcon.icon.transform.SetParent(trash.transform, false);
		Same(ref bank.trashBtn, trash);
		Same(ref game.bankItemsContainer.trashBtn, trashIcon);
		game.flipBtn.transform.localPosition = new Vector3(880, -400, 0);
		Engine.NotFilled.ExceptWith(stickerPrefabs);
	}

	/// <summary>A tree of four leaves that fall 600.</summary>
	static void FallTree(StickerFallTree tree, float x)
	{
		tree.transform.localPosition = new Vector3(x, 300, 0);
		tree.fallDistance = 600;
		StickerFallLeaf[] leaves = { tree.leaf1, tree.leaf2, tree.leaf3, tree.leaf4 };
		for (int i = 0; i < leaves.Length; i++) leaves[i].transform.localPosition = new Vector3(-150 + i * 100, 0, 0);
	}

	/// <summary>An ambient animation of a season page, its references filled.</summary>
	static T Ambient<T>(Component page, string name, Vector3 at) where T : Component
	{
		GameObject made = new GameObject(name, typeof(T));
		made.transform.SetParent(page.transform, false);
		made.transform.localPosition = at;
		return made.GetComponent<T>();
	}

	/// <summary>Points a reference at the scene's one object, dropping the copy the fill made.</summary>
	static void Same<T>(ref T field, T target) where T : Component
	{
		if (field != target) Object.DestroyImmediate(field.gameObject);
		field = target;
	}

	/// <summary>The sticker is pressed to be dragged; it finds the game and the bank itself.</summary>
	static void PrefabBankItemFull(GameObject prefab)
	{
		BankItemFull item = prefab.GetComponent<BankItemFull>();
		Object.DestroyImmediate(item.stickersBank.gameObject);
		Object.DestroyImmediate(item.uiItem.gameObject);
		item.stickersBank = null;
		item.uiItem = null;
	}

	/// <summary>The thumb is pressed to pull a sticker up.</summary>
	static void PrefabBankItemThumb(GameObject prefab)
	{
		prefab.AddComponent<tk2dUIItem>();
	}
}
