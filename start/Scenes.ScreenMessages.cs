using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The messages screen: the sort buttons carry their button and label under the names SortBar switches on; the
	/// list has its MouseDirectionFinder and the message item prefab; the full message item, with its url text as
	/// its url button, starts inactive with its content pieces (audio player, image box) off.
	/// </summary>
	static void TweakScreenMessages()
	{
		SortBar sortBar = Find<SortBar>();
		SortButton(sortBar.newestSortBtn, "NewestBtn", "NEWEST", "NUEVOS");
		SortButton(sortBar.unreadSortBtn, "UnreadBtn", "UNREAD", "NO LEÍDOS");
		SortButton(sortBar.heartSortBtn, "HeartBtn", string.Empty, string.Empty);
		sortBar.heartSortBtn.currentBtnType = SortBtn.btnType.Heart;
		sortBar.favoriteBtn.gameObject.SetActive(false);
		sortBar.facebookBtn.gameObject.SetActive(false);

		MessagesScrollContainer list = Find<MessagesScrollContainer>();
		list.gameObject.AddComponent<MouseDirectionFinder>();
		Object.DestroyImmediate(list.messageItem.gameObject);
		list.messageItem = (MessageItem)Resources.Load("Messages/MessageItem", typeof(MessageItem));

		FullMessageItem full = Find<FullMessageItem>();
		Object.DestroyImmediate(full.urlBtn.gameObject);
		full.txtURL.name = "TXT_URL";
		full.txtURL.gameObject.AddComponent<BoxCollider2D>();
		full.urlBtn = full.txtURL.gameObject.AddComponent<tk2dUIItem>();
		foreach (Component piece in new Component[] { full.audioPlayer, full.imageBox, full.heartIcon, full.trashBtn, full.txtTitle, full.txtSubtitle, full.txtBody, full.txtURL })
		{
			piece.gameObject.SetActive(false);
		}
		full.imageBox.spriteTexture.gameObject.SetActive(false);
		full.imageBox.greenBG.gameObject.SetActive(false);
		full.imageBox.txtMessage.gameObject.SetActive(false);
		full.gameObject.SetActive(false);
	}

	/// <summary>One row of the list: its view button, trash button and texts are shown by initMessageItem.</summary>
	static void PrefabMessageItem(GameObject prefab)
	{
		prefab.AddComponent<MouseDirectionFinder>();
		MessageItem item = prefab.GetComponent<MessageItem>();
		foreach (Component piece in new Component[] { item.viewBtn, item.bigTrashBtn, item.txtTitle, item.txtBody, item.txtDifficulty, item.newIcon, item.heartIcon })
		{
			piece.gameObject.SetActive(false);
		}
	}

	static void SortButton(SortBtn button, string name, string labelEN, string labelES)
	{
		button.name = name;
		button.gameObject.AddComponent<tk2dUIItem>();
		LanguageLabel label = button.gameObject.AddComponent<LanguageLabel>();
		GameObject text = new GameObject("TxtLabel");
		text.transform.SetParent(button.transform, false);
		label.txt_label = text.AddComponent<tk2dTextMesh>();
		label.labelEN = labelEN;
		label.labelES = labelES;
	}
}
