using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;

// Keeps the messages of the news feed (scene index 2) and of each location's activities and resources
// (scene indexes 4..16). Each list is saved as a JSON array of MessageData fields, one file per list under
// persistentDataPath/mms/. New messages come from the feed PMGameData.MMS_URL_CACHE + "<index key>.json",
// downloaded in a coroutine on MMSManager's persistent instance.
public class PushNotificationManager {
	// Key is ID.ToString(); enumeration order is display order.
	public static Dictionary<string, MessageData> messagesDictionary = new Dictionary<string, MessageData>();

	// The list last loaded; saveMessages writes it back to its own file.
	private static int currentSceneIndex = PMGameData.SCREEN_MESSAGES;
	private static string currentViewType = string.Empty;

	public static void loadCurrentMessages(int sceneIndex, string viewType) {
		currentSceneIndex = sceneIndex;
		currentViewType = getViewType(sceneIndex, viewType);
		messagesDictionary = readMessages(sceneIndex, currentViewType);
	}

	public static void saveMessages() {
		writeMessages(currentSceneIndex, currentViewType, messagesDictionary);
	}

	public static void downloadNewMessages(int sceneIndex, string viewType) {
		// MMSManager's instance is kept across scene loads, so the download outlives the scene.
		if (MMSManager.instance == null) {
			MMSManager.instance = Object.FindObjectOfType(typeof(MMSManager)) as MMSManager;
		}
		if (MMSManager.instance == null) {
			MMSManager.instance = new GameObject("MMSManager").AddComponent<MMSManager>();
		}
		MMSManager.instance.StartCoroutine(downloadFromServer(sceneIndex, getViewType(sceneIndex, viewType), PMGameData.CURRENT_LANGAUGE));
	}

	private static IEnumerator downloadFromServer(int sceneIndex, string viewType, string language) {
		WWW www = new WWW(PMGameData.MMS_URL_CACHE + getFeedName(sceneIndex, viewType, language) + ".json");
		yield return www;

		if (www.error == null && mergeFeed(sceneIndex, viewType, language, www.text)) {
			moveLastID(sceneIndex, viewType, language);
		}
		else {
			MonoBehaviour.print("ERROR: messages not downloaded: " + www.error);
		}

		// Closed on failure too, as MMSManager.completeCloseLoadingScreen does.
		LoadingScreen[] loadingScreens = Object.FindObjectsOfType(typeof(LoadingScreen)) as LoadingScreen[];
		foreach (LoadingScreen ls in loadingScreens) {
			ls.loadingComplete = true;
		}
	}

	// Adds the feed's messages that are not saved yet; saved ones keep their READ/FAVORITED/TRASHED.
	private static bool mergeFeed(int sceneIndex, string viewType, string language, string text) {
		JSONNode feed = null;
		try {
			feed = JSON.Parse(text);
		}
		catch (System.Exception e) {
			MonoBehaviour.print("ERROR: bad messages feed: " + e.Message);
		}
		if (feed == null) {
			return false;
		}

		Dictionary<string, MessageData> messages = readMessages(sceneIndex, viewType);
		for (int i = 0; i < feed.Count; i++) {
			MessageData md = parseMessage(feed[i], language);
			if (md.ID > 0 && !messages.ContainsKey(md.ID.ToString())) {
				messages.Add(md.ID.ToString(), md);
			}
		}
		messages = sorted(messages, 1);
		writeMessages(sceneIndex, viewType, messages);

		if (sceneIndex == currentSceneIndex && viewType == currentViewType) {
			messagesDictionary = messages;
		}
		return true;
	}

	// Marks the downloaded feed as seen: its last ID in the fresh index becomes the saved one.
	private static void moveLastID(int sceneIndex, string viewType, string language) {
		string name = getName(sceneIndex);
		if (MMSManager.idDictionary == null || MMSManager.idDictionaryTemp == null || !MMSManager.idDictionary.ContainsKey(name) || !MMSManager.idDictionaryTemp.ContainsKey(name)) {
			return;
		}

		IDData ids = MMSManager.idDictionary[name];
		IDData newIDs = MMSManager.idDictionaryTemp[name];
		bool spanish = language == "es";

		if (sceneIndex == PMGameData.SCREEN_MESSAGES) {
			if (spanish) ids.LAST_MESSAGE_ID_ES = newIDs.LAST_MESSAGE_ID_ES;
			else ids.LAST_MESSAGE_ID_EN = newIDs.LAST_MESSAGE_ID_EN;
		}
		else if (viewType == PMGameData.VIEW_TYPE_ACTIVITY) {
			if (spanish) ids.LAST_ACTIVITY_ID_ES = newIDs.LAST_ACTIVITY_ID_ES;
			else ids.LAST_ACTIVITY_ID_EN = newIDs.LAST_ACTIVITY_ID_EN;
		}
		else if (viewType == PMGameData.VIEW_TYPE_RESOURCE) {
			if (spanish) ids.LAST_RESOURCE_ID_ES = newIDs.LAST_RESOURCE_ID_ES;
			else ids.LAST_RESOURCE_ID_EN = newIDs.LAST_RESOURCE_ID_EN;
		}

		MMSManager.idDictionary[name] = ids;
		MMSManager.saveMMSData();
	}

	// True when the saved list has an unread, untrashed message in the current language.
	public static bool checkForNewMessages(int sceneIndex, string viewType) {
		return getNumNewMessages(sceneIndex, viewType) > 0;
	}

	public static int getNumNewMessages(int sceneIndex, string viewType) {
		int count = 0;
		foreach (MessageData md in readMessages(sceneIndex, getViewType(sceneIndex, viewType)).Values) {
			if (md.LANGUAGE == PMGameData.CURRENT_LANGAUGE && !md.READ && !md.TRASHED) {
				count++;
			}
		}
		return count;
	}

	// Unread messages of the news feed, for the home screen's messages button.
	public static int getNumUnreadMessages() {
		return getNumNewMessages(PMGameData.SCREEN_MESSAGES, string.Empty);
	}

	// The name of a location in MMSManager.defaultNames (2 is the news feed, "message").
	public static string getName(int sceneIndex) {
		switch (sceneIndex) {
		case PMGameData.SCREEN_MESSAGES: return "message";
		case PMGameData.GAME_AT_THE_ZOO: return "zoo";
		case PMGameData.GAME_KITCHEN: return "kitchen";
		case PMGameData.GAME_ON_A_BUS_OR_TRAIN: return "bustrain";
		case PMGameData.GAME_BATH_TIME: return "bath";
		case PMGameData.GAME_IN_THE_GARDEN: return "garden";
		case PMGameData.GAME_PLAY_TIME: return "playtime";
		case PMGameData.GAME_RESTAURANT: return "restaurant";
		case PMGameData.GAME_PLAYGROUND: return "playground";
		case PMGameData.GAME_AT_A_PARTY: return "party";
		case PMGameData.GAME_IN_TOWN: return "town";
		case PMGameData.GAME_GROCERY_STORE: return "groceries";
		case PMGameData.GAME_IN_THE_CAR: return "car";
		case PMGameData.GAME_LIBRARY: return "library";
		}
		return string.Empty;
	}

	// 1 newest first, 2 unread first, 3 favourites first; newest first within each group.
	public static void sortItems(int sortType) {
		messagesDictionary = sorted(messagesDictionary, sortType);
	}

	private static Dictionary<string, MessageData> sorted(Dictionary<string, MessageData> messages, int sortType) {
		List<MessageData> list = new List<MessageData>();
		foreach (MessageData md in messages.Values) {
			int i = 0;
			while (i < list.Count && compareMessages(list[i], md, sortType) <= 0) {
				i++;
			}
			list.Insert(i, md);
		}

		Dictionary<string, MessageData> result = new Dictionary<string, MessageData>();
		foreach (MessageData md in list) {
			result.Add(md.ID.ToString(), md);
		}
		return result;
	}

	private static int compareMessages(MessageData a, MessageData b, int sortType) {
		int group = 0;
		if (sortType == 2) group = (a.READ ? 1 : 0) - (b.READ ? 1 : 0);
		if (sortType == 3) group = (b.FAVORITED ? 1 : 0) - (a.FAVORITED ? 1 : 0);
		if (group != 0) return group;
		return b.ID.CompareTo(a.ID);
	}

	// The news feed has no view type; a location called with none uses the game hub's current one.
	private static string getViewType(int sceneIndex, string viewType) {
		if (sceneIndex == PMGameData.SCREEN_MESSAGES) return string.Empty;
		if (viewType == string.Empty) return PMGameData.CURRENT_GAME_HUB_VIEW_TYPE;
		return viewType;
	}

	// The index key of a feed: "message-english", "activity-bath-spanish".
	private static string getFeedName(int sceneIndex, string viewType, string language) {
		string languageName = language == "es" ? "spanish" : "english";
		if (sceneIndex == PMGameData.SCREEN_MESSAGES) return "message-" + languageName;
		return viewType + "-" + getName(sceneIndex) + "-" + languageName;
	}

	private static string getFilePath(int sceneIndex, string viewType) {
		string fileName = "messages";
		if (sceneIndex != PMGameData.SCREEN_MESSAGES) fileName += "_" + viewType + "_" + getName(sceneIndex);
		return Application.persistentDataPath + "/mms/" + fileName + ".txt";
	}

	private static Dictionary<string, MessageData> readMessages(int sceneIndex, string viewType) {
		Dictionary<string, MessageData> messages = new Dictionary<string, MessageData>();
		string path = getFilePath(sceneIndex, viewType);
		if (!File.Exists(path)) {
			return messages;
		}

		JSONNode saved = JSON.Parse(File.ReadAllText(path));
		if (saved == null) {
			return messages;
		}
		for (int i = 0; i < saved.Count; i++) {
			MessageData md = parseMessage(saved[i], string.Empty);
			if (md.ID > 0 && !messages.ContainsKey(md.ID.ToString())) {
				messages.Add(md.ID.ToString(), md);
			}
		}
		return messages;
	}

	private static void writeMessages(int sceneIndex, string viewType, Dictionary<string, MessageData> messages) {
		JSONArray list = new JSONArray();
		foreach (MessageData md in messages.Values) {
			JSONClass item = new JSONClass();
			item["ID"] = md.ID.ToString();
			item["DIFFICULTY"] = md.DIFFICULTY.ToString();
			item["TITLE"] = orEmpty(md.TITLE);
			item["SUBTITLE"] = orEmpty(md.SUBTITLE);
			item["BODY"] = orEmpty(md.BODY);
			item["DESCRIPTION"] = orEmpty(md.DESCRIPTION);
			item["URL"] = orEmpty(md.URL);
			item["LANGUAGE"] = orEmpty(md.LANGUAGE);
			item["CONTENT_TYPE"] = orEmpty(md.CONTENT_TYPE);
			item["READ"] = md.READ.ToString();
			item["FAVORITED"] = md.FAVORITED.ToString();
			item["TRASHED"] = md.TRASHED.ToString();
			list.Add(item);
		}

		string path = getFilePath(sceneIndex, viewType);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, list.ToString());
	}

	// Missing strings become string.Empty, a missing LANGUAGE the feed's language, missing flags false.
	private static MessageData parseMessage(JSONNode node, string language) {
		MessageData md = new MessageData();
		int.TryParse(getString(node, "ID"), out md.ID);
		int.TryParse(getString(node, "DIFFICULTY"), out md.DIFFICULTY);
		md.TITLE = getString(node, "TITLE");
		md.SUBTITLE = getString(node, "SUBTITLE");
		md.BODY = getString(node, "BODY");
		md.DESCRIPTION = getString(node, "DESCRIPTION");
		md.URL = getString(node, "URL");
		md.LANGUAGE = getString(node, "LANGUAGE");
		if (md.LANGUAGE == string.Empty) md.LANGUAGE = language;
		md.CONTENT_TYPE = getString(node, "CONTENT_TYPE");
		bool.TryParse(getString(node, "READ"), out md.READ);
		bool.TryParse(getString(node, "FAVORITED"), out md.FAVORITED);
		bool.TryParse(getString(node, "TRASHED"), out md.TRASHED);
		return md;
	}

	private static string getString(JSONNode node, string key) {
		return orEmpty((string)node[key]);
	}

	private static string orEmpty(string value) {
		return value == null ? string.Empty : value;
	}
}
