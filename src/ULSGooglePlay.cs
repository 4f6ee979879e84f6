using System.Collections;
using UnityEngine;

public class ULSGooglePlay : MonoBehaviour
{
	public GameObject[] objectsToEnable;
	
	public GameObject loading;
	
	public bool isGooglePlay = true;
	private string expPath;
	private string logtxt;
    private bool downloadStarted;
    private bool showGoogleDownloader;
	private bool alreadyLogged;
	
	void Start ()
	{
	}
	
	public void startGooglePlayDownloader(){
		StartCoroutine(LoadMain());
	}
	
	IEnumerator LoadMain()
	{
		yield return new WaitForSeconds(0.5f);
		if (!isGooglePlay || !GooglePlayDownloader.RunningOnAndroid())
		{
			Debug.Log("Use GooglePlayDownloader only on Android device!");
			enableObject();
		}else{
			showGoogleDownloader = true;
		}
	}
	
	public void enableObject(){
		for(int i = 0; i < objectsToEnable.Length; i++){
			objectsToEnable[i].SetActive(true);
			// Runs once per element, so with an empty array the loading object stays active.
			loading.gameObject.SetActive(false);
		}
	}
	
	void log(string t)
	{
		logtxt += t + "\n";
		print ("MYLOG " + t );
	}
	
	void OnGUI()
	{
		if(showGoogleDownloader){
			expPath = GooglePlayDownloader.GetExpansionFilePath();
			if (expPath != null)
			{
				string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
				// alreadyLogged makes this branch run only on the first GUI event that finds an
				// expansion path.
				if (!alreadyLogged)
				{
					alreadyLogged=true;
					log ("expPath = " + expPath);
					log ("Main = " + mainPath);
					if(mainPath!=null){
						log ("Main = " + mainPath.Substring(expPath.Length));
						StartCoroutine(loadLevel());
					}
				}
				// When no main OBB exists yet, the fetch is requested once and loadLevel waits for
				// the file to appear.
				if (mainPath == null)
				{
					showGoogleDownloader = false;
					GooglePlayDownloader.FetchOBB();
					
					StartCoroutine(loadLevel());
				}
			}
		}
	}
	
	protected IEnumerator loadLevel()
	{
		loading.SetActive(true);
		string mainPath;
		do{
			yield return new WaitForSeconds(0.5f);
			mainPath =  GooglePlayDownloader.GetMainOBBPath(expPath);
			log ("waiting mainPath " + mainPath);
		}while(mainPath ==null);
		
		
		// Guards against a second loadLevel started by the other OnGUI branch.
		if(!downloadStarted){
			downloadStarted =true;

			string uri = "file://" + mainPath;
			log("downloading " + uri );
			WWW www = WWW.LoadFromCacheOrDownload (uri, 0);
			yield return www;
			if(www.error != null){
				log("wwww error " + www.error);
			}else{

	
				yield return new WaitForSeconds(0.25f);
				
				enableObject();
			}
		}
		yield return null;
	}
}
