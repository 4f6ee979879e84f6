/*
 * Shows a promotion pop-up for the current language. Its title and body come from
 * MMSManager.promoDictionary, and its image is downloaded from the uploads URL. OnEnable adds the
 * close and link listeners and starts a coroutine. The coroutine fills and sizes the text, pulls a
 * link out of the body, waits for the image, and only after a successful download shows the image
 * and enables the share button. Clicks are routed by button name: closing marks the promo read,
 * saves, and removes the pop-up after half a second; sharing logs an analytics event and posts;
 * the link button opens the extracted URL.
 */
using UnityEngine;
using System.Collections;

public class PromoPopUp : MonoBehaviour {

	public tk2dUIItem closeBtn;
	public tk2dUIItem facebookBtn;
	
	public tk2dTextMesh facebookBtnShareText;
	
	private string bodyText = string.Empty;
	private string titleText = string.Empty;
	
	public tk2dTextMesh txtTitle;
	public tk2dTextMesh txtBody;
	
	public tk2dUIItem URLBtn;
	public string bodyURL;
	public tk2dSpriteFromTexture spriteFromTexture;
	
	private float titleTextScaleHeight;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	void OnEnable()
	{
		addListeners();
		StartCoroutine(loadPromoImageFromServer());
	}
	
	private IEnumerator loadPromoImageFromServer()
	{
		string dataName = "promo_" + PMGameData.CURRENT_LANGAUGE;
		
		// The key is "promo_" plus the language code, the same key used by the click handler.
		PromoData promoData = MMSManager.promoDictionary[dataName];
		
		titleText = promoData.TITLE;
		bodyText = promoData.BODY;

		txtTitle.text = titleText;
		txtTitle.Commit();
		
		txtBody.text = bodyText;
		txtBody.Commit();
		
		float textHeight = txtTitle.GetEstimatedMeshBoundsForString(txtTitle.text).extents.y * 2;
		
		print("TITLE TEXT HEIGHT: " +  textHeight);
		
		// If the title is taller than 85, it is moved and set to a fixed 0.8 scale instead of the
		// computed ratio.
		float textScalePercent = 85 / textHeight;
		
		if (textScalePercent >= 1.0f)
		{
			textScalePercent = 1.0f;
		}
		else
		{
			txtTitle.transform.localPosition = new Vector3(-927, 644, -3);
			txtTitle.scale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		
		textHeight = txtBody.GetEstimatedMeshBoundsForString(txtBody.text).extents.y * 2;
		
		print("BODY TEXT HEIGHT: " +  textHeight);
		
		// The body is shrunk to fit a height of 350 and never enlarged. A body 700 tall gets a
		// scale of 0.5.
		textScalePercent = 350 / textHeight;
		
		if (textScalePercent >= 1.0f)
		{
			textScalePercent = 1.0f;
		}
		
		txtBody.scale = new Vector3(textScalePercent, textScalePercent, 1.0f);
		
		checkForBodyURL(bodyText);
		
		string url = PMGameData.MMS_URL_UPLOADS + promoData.IMAGE_URL;

   	 	WWW www = new WWW(url);
		// The coroutine resumes here only after the download finishes; closing the pop-up stops it
		// with StopAllCoroutines.
		yield return www;
		
    	if (www.error == null)
		{
			handleImageDownloaded(www.texture);
		}
		else
		{
       		print("ERROR: " + www.error);
		}
	}
	
	/// <summary>
	/// The share button listener is attached here, so sharing only becomes possible once the image
	/// has loaded.
	/// </summary>
	private void handleImageDownloaded(Texture2D texture)
	{
		addFacebookListener();
		
		spriteFromTexture.gameObject.SetActive(true);
		
		spriteFromTexture.texture = texture;
		spriteFromTexture.ForceBuild();
	}
	
	/// <summary>
	/// Uses the first opening marker and the first closing marker. With the opener at index 6 and
	/// the closer at 20, Substring(7, 13) keeps the 13 characters between them. If either marker is
	/// missing, the link button is hidden.
	/// </summary>
	private void checkForBodyURL(string bodyText)
	{
		string openURLTag = "≲";
		string closeURLTag = "≳";
		
		int openTagIndex = bodyText.IndexOf(openURLTag);
		int closeTagIndex = bodyText.IndexOf(closeURLTag);
		
		print("openTagIndex: " + openTagIndex);
		print("closeTagIndex: " + closeTagIndex);
		
		if (openTagIndex == -1 || closeTagIndex == -1)
		{
			URLBtn.gameObject.SetActive(false);
			return;
		}
		
		string extractedURL = bodyText.Substring(openTagIndex + 1, closeTagIndex - openTagIndex - 1);
		print("extractedURL: " + extractedURL);
		bodyURL = extractedURL;
	}
	
	public void addListeners()
	{
		closeBtn.OnClickUIItem += HandleOnClickUIItem;
		URLBtn.OnClickUIItem += HandleOnClickUIItem;
	}
	
	public void removeListeners()
	{
		closeBtn.OnClickUIItem -= HandleOnClickUIItem;   
		URLBtn.OnClickUIItem -= HandleOnClickUIItem;   
	}
	
	public void addFacebookListener()
	{
		// Not removed in removeListeners; any earlier share handler is dropped first so only one
		// stays subscribed.
		facebookBtn.OnClickUIItem -= HandleOnClickUIItem;
		facebookBtn.OnClickUIItem += HandleOnClickUIItem; 
	}
	
	public void removeFacebookListener()
	{
		facebookBtn.OnClickUIItem -= HandleOnClickUIItem;   
	}
	
	private void HandleOnClickUIItem(tk2dUIItem obj)
	{
		string dataName = "promo_" + PMGameData.CURRENT_LANGAUGE;

		// Buttons are told apart by GameObject name, so each name must stay as written in these
		// cases.
		switch(obj.name)
		{
			case "CloseBtn":
				StopAllCoroutines();
				
				removeListeners();
				
				PromoData promoDataR = MMSManager.promoDictionary[dataName];
				// Storing the record back into the dictionary keeps the change even if PromoData
				// is a value type, in which case the local would be a copy.
				promoDataR.READ = true;
				MMSManager.promoDictionary[dataName] = promoDataR;
				
				MMSManager.saveMMSData();
				
				// The pop-up stays up for 0.5 s before ScreenHome.killPromo is called through
				// Invoke.
				Invoke("delayedKillPromo", 0.5f);
			break;
			
			case "FacebookBtn":
				PromoData promoData = MMSManager.promoDictionary[dataName];
				
				PMGoogleAnalytics tempGA = FindObjectOfType(typeof (PMGoogleAnalytics)) as PMGoogleAnalytics;
				tempGA.trackEvent(1, 20, "Facebook", promoData.ID);
				
				PMFBManager.PostMessagePromo();
			break;
			
			case "URLBtn":
				Application.OpenURL(bodyURL);
			break;
		}
	}
	
	private void delayedKillPromo()
	{
		ScreenHome tempHomeScreen = FindObjectOfType(typeof (ScreenHome)) as ScreenHome;
		tempHomeScreen.killPromo();
		
	}
	
	void Update()
	{
		float textWidth = facebookBtnShareText.GetEstimatedMeshBoundsForString(facebookBtnShareText.text).extents.x * 2;
		float textHeight = facebookBtnShareText.GetEstimatedMeshBoundsForString(facebookBtnShareText.text).extents.y * 2;
		
		float maxWidth = 400;
		
		// Shrinks the share label to fit 400 units and never enlarges it. A width of 800 gives a
		// scale of 0.5.
		float scalePercent = maxWidth / textWidth;
		
		if (scalePercent >= 1.0f)
		{
			scalePercent = 1.0f;
		}
		
		facebookBtnShareText.gameObject.transform.localScale = new Vector3(scalePercent, scalePercent, 1);
	}
	
	void OnDisable()
	{
		removeListeners();
	}
}
