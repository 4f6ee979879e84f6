using UnityEngine;

public static partial class Scenes
{
	/// <summary>The list's card and the tips' text block are prefabs, not children of the scene.</summary>
	static void PrepareGameHub()
	{
		Engine.NotFilled.Add(typeof(MessageItem));
		Engine.NotFilled.Add(typeof(ParentTipsText));
	}

	/// <summary>
	/// The four views sit side by side on GameHubContent (page 0, list 2500, full item 5000, tips -2500); only
	/// the page is on at first. The list card (PrefabMessageItem), sort buttons and full item are set up as on the
	/// messages screen (Scenes.ScreenMessages.cs); pieces the code turns on start off.
	/// </summary>
	static void TweakGameHub()
	{
		Engine.NotFilled.Remove(typeof(MessageItem));
		Engine.NotFilled.Remove(typeof(ParentTipsText));
		GameHub hub = Find<GameHub>();
		Transform content = hub.gameHubContent.transform;
		hub.gameContent.transform.SetParent(content, false);
		hub.itemsScrollContainer.transform.SetParent(content, false);
		hub.fullMessageItem.transform.SetParent(content, false);
		hub.parentTips.transform.SetParent(content, false);
		hub.parentTips.transform.localPosition = new Vector3(-2500, 0, 0);

		GameHubItemsScrollContainer list = hub.itemsScrollContainer;
		list.gameObject.AddComponent<MouseDirectionFinder>();
		list.messageItem = (MessageItem)Resources.Load("Messages/MessageItem", typeof(MessageItem));
		hub.parentTips.parentTipsText = (ParentTipsText)Resources.Load("Game Hub/ParentTipsText", typeof(ParentTipsText));
		hub.parentTips.parentTipsText.bulletTxt.gameObject.SetActive(false);

		SortBar sortBar = hub.navBar.sortBar;
		SortButton(sortBar.newestSortBtn, "NewestBtn", "NEWEST", "NUEVOS");
		SortButton(sortBar.unreadSortBtn, "UnreadBtn", "UNREAD", "NO LEÍDOS");
		SortButton(sortBar.heartSortBtn, "HeartBtn", string.Empty, string.Empty);
		sortBar.heartSortBtn.currentBtnType = SortBtn.btnType.Heart;

		FullMessageItem full = hub.fullMessageItem;
		Object.DestroyImmediate(full.urlBtn.gameObject);
		full.txtURL.name = "TXT_URL";
		full.txtURL.gameObject.AddComponent<BoxCollider2D>();
		full.urlBtn = full.txtURL.gameObject.AddComponent<tk2dUIItem>();
		foreach (Component c in new Component[] { full.audioPlayer, full.imageBox.spriteTexture, full.imageBox.greenBG, full.imageBox.txtMessage, full.imageBox,
			full.txtTitle, full.txtSubtitle, full.txtBody, full.txtURL, full.heartIcon, full.trashBtn })
		{
			c.gameObject.SetActive(false);
		}
		foreach (Component c in new Component[] { sortBar, list, full, hub.parentTips }) c.gameObject.SetActive(false);
	}
}
