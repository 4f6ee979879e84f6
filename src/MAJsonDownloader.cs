/*
 * Downloads the catalog JSON with the configured request headers, retrying every second until a
 * request succeeds or a cached copy exists. It then caches the result and can pass it straight to
 * the parser. A download starts only while the app state is Initialized, and _isDownloading turns
 * away overlapping calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class HeaderType
{
	/// <summary>
	/// One request header, as name and value, set in the inspector.
	/// </summary>
	public string header;
	public string val;
}

public class MAJsonDownloader : MonoBehaviour
{  
  	[SerializeField]
	HeaderType[] arrHeaders;
    
	public static MAJsonDownloader instance = null;
    public string strResult {get; set;}
    [SerializeField]
    bool _isDownloading;

    private void Awake()
    {
        if (instance != null) 
        {
            DestroyImmediate(this);
            return;
        }
        instance = this;
    }
    private void OnDestroy () 
    {
        if (instance == this) 
        {
            instance = null;
        }
    }
    /// <summary>
    /// With bStartParsingAuto, the result goes to MAJParser when the download ends.
    /// </summary>
    public void FetchData(string str, bool bStartParsingAuto = false)
    {
        if (_isDownloading)
        {
            Debug.Log("Already Downloading ..");
            return;
        }
        StartCoroutine(RoutineDownloadJson(str,bStartParsingAuto));
    }
    IEnumerator RoutineDownloadJson(string url ,bool bStartParsingAuto)
    {
        if (MAAppManager.instance.status == TYPE_STATUS.Initialized)
        {
            _isDownloading = true;
            strResult = null;
            MAAppManager.instance.status = TYPE_STATUS.DownloadingJson;
            while (strResult == null)
            {
                Dictionary<string,string> headers = new Dictionary<string, string>();
				// Header names must be unique, since Dictionary.Add throws on a repeat.
				foreach (HeaderType h in arrHeaders)
				
                {
                    headers.Add(h.header,h.val);
                }				
				string link = url;
				// A null or one-character url falls back to the built-in catalog address.
				if (link == null || link.Length < 2)
					link = "https://api.catalog.example/moreapps/google/";
				
				Debug.Log("jsondownload url : " + link);
                WWW w = new WWW(link, null, headers);
                
                yield return w;
                if (w.error == null)
                {

                    strResult = w.text;
                    w.Dispose();
                    break;
                }
                else
                {
                    MADebug.LogWarning("Json Download Error: " + w.error);
                    // A failed request falls back to the cache; with no cached copy the loop waits
                    // and tries the network again.
                    string res = MAResManager.instance.GetJsonFromCache();
                    if (res != null)
                    {
                        Debug.Log("JSON Loaded From Cache");
                        strResult = res;
                        break;
                    }
                }               
                yield return new WaitForSeconds(1);// retry again shortly
            }
            MAAppManager.instance.status = TYPE_STATUS.DownloadingJson_Done;
            // The result is saved even when it came from the cache.
            MAResManager.instance.SaveJsonString(strResult);
            _isDownloading = false;
            if (bStartParsingAuto)
            {
                MAJParser.instance.ParseResultStr(MAJsonDownloader.instance.strResult);
            }
        }
    }
}
