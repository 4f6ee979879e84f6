/*
 * Keeps a local record of the latest promos and per-category content IDs as pipe-separated lines
 * in mms/mms_data.txt under the persistent data path. loadMMSData fills the static promo and ID
 * dictionaries from that file, writing defaults first if the file is missing. updateIndexFile
 * downloads a JSON index through the singleton's coroutine. parseMMSData then replaces changed
 * promos and saves them, builds idDictionaryTemp from the index, and calls
 * completeCloseLoadingScreen, which also runs on a download error. Start must have set instance,
 * and loadMMSData must run before parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System.IO;

public class MMSManager : MonoBehaviour {
    /// <summary>
    /// Set in Start. The static loadJSON relies on it to start coroutines, so it is null until the
    /// component has started.
    /// </summary>
    public static MMSManager instance;
    /// <summary>
    /// Keyed by promo_en and promo_es; filled by loadMMSData.
    /// </summary>
    public static Dictionary<string, PromoData> promoDictionary;
    /// <summary>
    /// Per-category last-seen IDs read from the file, keyed by the first field of each non-promo
    /// row.
    /// </summary>
    public static Dictionary<string, IDData> idDictionary;
    /// <summary>
    /// Rebuilt from the downloaded index by each parseMMSData call; nothing here copies it into
    /// idDictionary or saves it.
    /// </summary>
    public static Dictionary<string, IDData> idDictionaryTemp;
    //                                                                      NAME    LAST_MESSAGE_ID_EN  LAST_MESSAGE_ID_ES  LAST_ACTIVITY_ID_EN  LAST_ACTIVITY_ID_ES  LAST_RESOURCE_ID_EN  LAST_RESOURCE_ID_ES
    public static string[] defaultText = {  "promo_en|0|True|en||||", 
                                            "promo_es|0|True|es||||", 
                                            "message|0|0|0|0|0|0", 
                                            "bath|0|0|0|0|0|0", 
                                            "garden|0|0|0|0|0|0", 
                                            "groceries|0|0|0|0|0|0", 
                                            "car|0|0|0|0|0|0", 
                                            "library|0|0|0|0|0|0", 
                                            "kitchen|0|0|0|0|0|0", 
                                            "bustrain|0|0|0|0|0|0", 
                                            "party|0|0|0|0|0|0", 
                                            "playtime|0|0|0|0|0|0", 
                                            "playground|0|0|0|0|0|0", 
                                            "restaurant|0|0|0|0|0|0", 
                                            "town|0|0|0|0|0|0", 
                                            "zoo|0|0|0|0|0|0"};
    
    /// <summary>
    /// Categories looked up in the downloaded index. The message entry uses message-english and
    /// message-spanish keys; every other entry uses activity- and resource- keys built from its
    /// name.
    /// </summary>
    public static string[] defaultNames = {"message", 
                                           "bath", 
                                           "garden", 
                                           "groceries", 
                                           "car", 
                                           "library", 
                                           "kitchen", 
                                           "bustrain", 
                                           "party", 
                                           "playtime", 
                                           "playground", 
                                           "restaurant", 
                                           "town", 
                                           "zoo"};

	// Use this for initialization
	void Start () {
        // The object survives scene loads, so the coroutine host and static state persist across
        // scenes.
        DontDestroyOnLoad(gameObject);
        instance = this;
    }
    
    public static void updateIndexFile() {
        loadJSON(PMGameData.MMS_URL_INDEX);
    }
    
    /// <summary>
    /// Routes through the instance because coroutines need a MonoBehaviour to run on.
    /// </summary>
    public static void loadJSON(string url) {
        instance.load(url);
    }
    
    private void load(string url) {
        StartCoroutine(loadFromServer(url));
    }
    
    /// <summary>
    /// Yields until the WWW request finishes. On error it calls completeCloseLoadingScreen
    /// directly; on success parseMMSData ends by calling it.
    /// </summary>
    private IEnumerator loadFromServer(string url) {
        WWW www = new WWW(url);
        yield return www;
        
        if (www.error == null) {
            MonoBehaviour.print("LOADED JSON STRING: " + www.text);
            parseMMSData(www.text);
        } else {
            MonoBehaviour.print("ERROR: " + www.error);
            completeCloseLoadingScreen();
        }
    }
    
    /// <summary>
    /// Joins defaultText with newlines, leaving no trailing newline, and overwrites the file. The
    /// mms directory must already exist, which loadMMSData ensures.
    /// </summary>
    public static void createDefaultMMSDataFile() {
        string fileData = string.Empty;
        for(int i = 0; i < defaultText.Length; i++) {
            fileData += defaultText[i];
            if (i != defaultText.Length-1) fileData += Environment.NewLine;
        }
        
        string basePath = Application.persistentDataPath + "/";
        string dirPath = "mms/";
        string fileName = "mms_data.txt";
        File.WriteAllText(basePath + dirPath + fileName, fileData);
    }
    
    public static void loadMMSData() {
        string basePath = Application.persistentDataPath + "/";
        string dirPath = "mms/";
        string fileName = "mms_data.txt";
        
        // Creates the directory first so createDefaultMMSDataFile can write into it.
        if (!Directory.Exists(basePath + dirPath)) Directory.CreateDirectory(basePath + dirPath);
        
        if (!File.Exists(basePath + dirPath + fileName)) {
            createDefaultMMSDataFile();
            // Recursing reads the file just written; it goes only one level deep because the file
            // now exists.
            loadMMSData();
            return;
        } else {
            // Both dictionaries are replaced, so any in-memory entries not in the file are
            // discarded.
            idDictionary = new Dictionary<string, IDData>();
            promoDictionary = new Dictionary<string, PromoData>();
            
            string[] lines = File.ReadAllLines(basePath + dirPath + fileName);
            
            for(int i = 0; i < lines.Length; i++) {
                // Splits on the pipe character. Promo rows need eight fields (indices 0 to 7) and
                // ID rows seven, as the defaults provide. A duplicate name in the file makes
                // Dictionary.Add throw.
                string[] data = lines[i].Split("|"[0]);
                
                // Only these two names are read as promos; every other row is read as ID data.
                if (data[0] == "promo_en" || data[0] == "promo_es") {
                    PromoData promoData = new PromoData();
                    promoData.NAME = data[0];
                    promoData.ID = int.Parse(data[1]);
                    promoData.READ = bool.Parse(data[2]);
                    promoData.LANGUAGE = data[3];
                    promoData.TITLE = data[4];
                    promoData.BODY = data[5];
                    promoData.IMAGE_URL = data[6];
                    promoData.DATE = data[7];
                    promoDictionary.Add(promoData.NAME, promoData);
                } else {
                    IDData idData = new IDData();
                    idData.NAME = data[0];
                    
                    // The message row fills only the two message IDs, and other rows fill only
                    // activity and resource IDs. Unused fields stay at 0.
                    if (idData.NAME == "message") {
                        idData.LAST_MESSAGE_ID_EN = int.Parse(data[1]);
                        idData.LAST_MESSAGE_ID_ES = int.Parse(data[2]);
                    } else {
                        idData.LAST_ACTIVITY_ID_EN = int.Parse(data[3]);
                        idData.LAST_ACTIVITY_ID_ES = int.Parse(data[4]);
                        idData.LAST_RESOURCE_ID_EN = int.Parse(data[5]);
                        idData.LAST_RESOURCE_ID_ES = int.Parse(data[6]);
                    }
                    
                    idDictionary.Add(idData.NAME, idData);
                }
            }
        }
    }
    
    /// <summary>
    /// Writes all promo rows, then all ID rows, in dictionary key order, overwriting the whole
    /// file.
    /// </summary>
    public static void saveMMSData() {
        List<string> promoKeys = new List<string>(promoDictionary.Keys);
        List<string> idKeys = new List<string>(idDictionary.Keys);
        
        string fileData = string.Empty;
        
        for(int i = 0; i < promoKeys.Count; i++) {
            PromoData promoData = promoDictionary[promoKeys[i]];
            fileData += promoData.NAME + "|";
            fileData += promoData.ID.ToString() + "|";
            fileData += promoData.READ.ToString() + "|";
            fileData += promoData.LANGUAGE + "|";
            // Pipes and line breaks in the title and body become spaces, so each record stays on
            // one line with the field count loadMMSData expects.
            fileData += promoData.TITLE.Replace("|", " ").Replace("\r", " ").Replace("\n", " ") + "|";
            fileData += promoData.BODY.Replace("|", " ").Replace("\r", " ").Replace("\n", " ") + "|";
            fileData += promoData.IMAGE_URL + "|";
            fileData += promoData.DATE;
            
            // Every promo row ends with a newline so the ID rows start on their own lines.
            fileData += Environment.NewLine;
        }
        
        for(int i = 0; i < idKeys.Count; i++) {
            IDData idData = idDictionary[idKeys[i]];
            fileData += idData.NAME + "|";
            fileData += idData.LAST_MESSAGE_ID_EN.ToString() + "|";
            fileData += idData.LAST_MESSAGE_ID_ES.ToString() + "|";
            fileData += idData.LAST_ACTIVITY_ID_EN.ToString() + "|";
            fileData += idData.LAST_ACTIVITY_ID_ES.ToString() + "|";
            fileData += idData.LAST_RESOURCE_ID_EN.ToString() + "|";
            // ID rows end with a trailing pipe, which yields an eighth, empty field that
            // loadMMSData ignores.
            fileData += idData.LAST_RESOURCE_ID_ES.ToString() + "|";
            
            // No newline is written after the last ID row.
            if (i != idKeys.Count-1) fileData += Environment.NewLine;
        }
        
        string basePath = Application.persistentDataPath + "/";
        string dirPath = "mms/";
        string fileName = "mms_data.txt";
        File.WriteAllText(basePath + dirPath + fileName, fileData);
    }
    
    public static void printPromoData(PromoData promoData) {
        MonoBehaviour.print("------  PROMO DATA  ------");
        MonoBehaviour.print("NAME: " + promoData.NAME);
        MonoBehaviour.print("ID: " + promoData.ID);
        MonoBehaviour.print("READ: " + promoData.READ);
        MonoBehaviour.print("LANGUAGE: " + promoData.LANGUAGE);
        MonoBehaviour.print("TITLE: " + promoData.TITLE);
        MonoBehaviour.print("BODY: " + promoData.BODY);
        MonoBehaviour.print("IMAGE_URL: " + promoData.IMAGE_URL);
        MonoBehaviour.print("DATE: " + promoData.DATE);
    }
    
    public static void printIDData(IDData idData) {
        MonoBehaviour.print("------  ID DATA  ------");
        MonoBehaviour.print("NAME: " + idData.NAME);
        MonoBehaviour.print("LAST_MESSAGE_ID_EN: " + idData.LAST_MESSAGE_ID_EN);
        MonoBehaviour.print("LAST_MESSAGE_ID_ES: " + idData.LAST_MESSAGE_ID_ES);
        MonoBehaviour.print("LAST_ACTIVITY_ID_EN: " + idData.LAST_ACTIVITY_ID_EN);
        MonoBehaviour.print("LAST_ACTIVITY_ID_ES: " + idData.LAST_ACTIVITY_ID_ES);
        MonoBehaviour.print("LAST_RESOURCE_ID_EN: " + idData.LAST_RESOURCE_ID_EN);
        MonoBehaviour.print("LAST_RESOURCE_ID_ES: " + idData.LAST_RESOURCE_ID_ES);
    }
    
    /// <summary>
    /// Expects promoDictionary to be loaded already, because the change check reads the existing
    /// promo_en and promo_es entries by key.
    /// </summary>
    public static void parseMMSData(string downloadedString) {
        JSONNode downloadJSON = JSON.Parse(downloadedString);
        JSONNode promoJSON = downloadJSON["promo"];
        JSONNode promo = null;

        // Promos are read only with exactly two promo entries; otherwise they are skipped and the
        // index is still read and the loading screen closed.
        int promoCount = (promoJSON.Count == 2) ? promoJSON.Count : 0;
        
        // Pass 0 reads promo-english into promo_en, and pass 1 reads promo-spanish into promo_es.
        for(int i = 0; i < promoCount; i++) {
            PromoData promoData = new PromoData();
            
            if (i == 0) promo = promoJSON["promo-english"];
            if (i == 1) promo = promoJSON["promo-spanish"];
            
            if (i == 0) promoData.NAME = "promo_en";
            if (i == 1) promoData.NAME = "promo_es";
            
            // A newly downloaded promo starts unread.
            promoData.READ = false;

            // A missing or non-integer id skips this promo and keeps the stored one. The language
            // must be english or spanish, and image and date must be present. A missing title or
            // body becomes an empty string.
            if ((string)promo["id"] != null) { int idInt = 0; bool isInt = int.TryParse(promo["id"], out idInt); if (isInt) { promoData.ID = idInt; } else continue; } else continue;
            if ((string)promo["language"] != null) { if ((string)promo["language"] == "english") promoData.LANGUAGE = "en"; else if ((string)promo["language"] == "spanish") promoData.LANGUAGE = "es"; else continue; } else continue;
            if ((string)promo["title"] != null) { promoData.TITLE = promo["title"]; } else promoData.TITLE = string.Empty;
            if ((string)promo["body"] != null) { promoData.BODY = promo["body"]; } else promoData.BODY = string.Empty;
            if ((string)promo["image"] != null) { promoData.IMAGE_URL = promo["image"]; } else continue;
            if ((string)promo["date"] != null) { promoData.DATE = promo["date"]; } else continue;
            
            // Replaces and saves only when the ID differs, so downloading the same promo again
            // keeps its READ flag.
            if (promoDictionary[promoData.NAME].ID != promoData.ID) {
                promoDictionary[promoData.NAME] = promoData;
                saveMMSData();
            }
        }
        
        // Builds one entry per defaultNames item. An absent or non-integer index value leaves that
        // ID at 0.
        idDictionaryTemp = new Dictionary<string, IDData>();
        for(int i = 0; i < defaultNames.Length; i++) {
            IDData idData = new IDData();
            string param = defaultNames[i];
            
            idData.NAME = param;
            
            if (param == "message") {
                if ((string)downloadJSON["index"]["message-english"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["message-english"], out idInt); 
                    if (isInt) {
                        idData.LAST_MESSAGE_ID_EN = idInt;
                    }
                }
                if ((string)downloadJSON["index"]["message-spanish"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["message-spanish"], out idInt); 
                    if (isInt) {
                        idData.LAST_MESSAGE_ID_ES = idInt;
                    }
                }
            } else {
                // For bath, the keys read are activity-bath-english, activity-bath-spanish,
                // resource-bath-english and resource-bath-spanish.
                if ((string)downloadJSON["index"]["activity-" + param + "-english"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["activity-" + param + "-english"], out idInt); 
                    if (isInt) {
                        idData.LAST_ACTIVITY_ID_EN = idInt;
                    }
                }
                if ((string)downloadJSON["index"]["activity-" + param + "-spanish"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["activity-" + param + "-spanish"], out idInt); 
                    if (isInt) {
                        idData.LAST_ACTIVITY_ID_ES = idInt;
                    }
                }
                if ((string)downloadJSON["index"]["resource-" + param + "-english"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["resource-" + param + "-english"], out idInt); 
                    if (isInt) {
                        idData.LAST_RESOURCE_ID_EN = idInt;
                    }
                }
                if ((string)downloadJSON["index"]["resource-" + param + "-spanish"] != null) {
                    int idInt = 0; bool isInt = int.TryParse (downloadJSON["index"]["resource-" + param + "-spanish"], out idInt); 
                    if (isInt) {
                        idData.LAST_RESOURCE_ID_ES = idInt;
                    }
                }
            }
            
            idDictionaryTemp.Add(idData.NAME, idData);
        }
        
        // Runs after both the promo pass and the index pass.
        completeCloseLoadingScreen();
    }
    
    /// <summary>
    /// Marks every LoadingScreen in the scene complete. Then, only on the home scene, it tells
    /// ScreenHome the index was updated, assuming a ScreenHome exists there.
    /// </summary>
    public static void completeCloseLoadingScreen() {
        LoadingScreen[] loadingScreens = FindObjectsOfType(typeof(LoadingScreen)) as LoadingScreen[];
        foreach(LoadingScreen ls in loadingScreens) {
            ls.loadingComplete = true;
        }
        
        if (PMGameData.CURRENT_SCENE_INDEX == PMGameData.SCREEN_HOME) {
            ScreenHome screenHome = FindObjectOfType(typeof(ScreenHome)) as ScreenHome;
            screenHome.indexFileUpdated();
        }
    }
}
