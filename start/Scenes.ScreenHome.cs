using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The home screen: the buttons by the names its switch reads, the scripts the code asks their objects for
	/// (LanguageLabel on the TV times button, MessagesBtn on the messages button), the promo pop-up inactive
	/// until shown, and the scroll container's icon prefab.
	/// </summary>
	static void TweakScreenHome()
	{
		ScreenHome home = Find<ScreenHome>();
		home.tvTimesBtn.name = "TVTimesBtn";
		LanguageLabel tvTimes = home.tvTimesBtn.gameObject.AddComponent<LanguageLabel>();
		tvTimes.txt_label = HomeChild<tk2dTextMesh>(home.tvTimesBtn, "TxtLabel");
		tvTimes.labelEN = "TV TIMES";
		tvTimes.labelES = "HORARIOS DE TV";

		MessagesBtn messages = home.messagesBtn.gameObject.AddComponent<MessagesBtn>();
		messages.notificationIcon = HomeChild<Transform>(home.messagesBtn, "NotificationIcon").gameObject;
		messages.txtNumNotifications = HomeChild<tk2dTextMesh>(messages.notificationIcon.transform, "TxtNumNotifications");

		home.promoPopUp.spriteFromTexture.gameObject.SetActive(false);
		home.promoPopUp.gameObject.SetActive(false);

		HomeScrollContainer scroll = home.scrollContainer;
		Object.DestroyImmediate(scroll.homeScrollItem.gameObject);
		scroll.homeScrollItem = Resources.Load<HomeScrollItem>("Home/HomeScrollItem");
	}

	/// <summary>A location icon: a button whose label follows the language; its new-content badge starts hidden.</summary>
	static void PrefabHomeScrollItem(GameObject prefab)
	{
		HomeScrollItem item = prefab.GetComponent<HomeScrollItem>();
		prefab.AddComponent<tk2dUIItem>();
		Object.DestroyImmediate(item.languageLabel.gameObject);
		item.languageLabel = prefab.AddComponent<LanguageLabel>();
		item.languageLabel.txt_label = item.txtLabel;
		item.newIcon.SetActive(false);
	}

	static T HomeChild<T>(Component parent, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return typeof(T) == typeof(Transform) ? (T)(Component)child.transform : child.AddComponent<T>();
	}
}
