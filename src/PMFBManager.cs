/*
 * Builds Facebook feed posts and hands them to the Facebook wrapper's FacebookFeed as link, name,
 * caption, description and picture. PostMessagePromo takes its text and image from the promo entry
 * for the current language. PostMessage fills the same five fields from a message record according
 * to its content type. The last promo and message used are kept in the static fields. Only
 * PostMessagePromo registers the success and failure handlers, which just print.
 */
using UnityEngine;

public class PMFBManager : MonoBehaviour {
	
	public static MessageData messageData;
	public static PromoData promoData;
	
	void Start () {
		
	}
	public static void FacebookSuccess ()
	{	
		print ("Success Share!");
		
	}

	public static void FacebookFailed ()
	{
		print ("Failed Share!");

	}
	//FACEBOOK SHARE GAME PROMO
	public static void PostMessagePromo ()
	{
	
		print("POST MESSAGE PROMO");
		
		// Clearing runs before the two subscriptions below, so it cannot remove them.
		CuriousFacebook.instance.CleanAllCallbacks();
		
		CuriousFacebook.OnFacebookFeedSuccessCallback += FacebookSuccess;
		CuriousFacebook.OnFacebookFeedFailedCallback += FacebookFailed;
		
		// With the default language the key is "promo_en".
		string promoKey = "promo_" + PMGameData.CURRENT_LANGAUGE;
		promoData = MMSManager.promoDictionary[promoKey];
		
		//create link
		string link = string.Empty;
		link = PMGameData.FACEBOOK_SHARE_GOOGLE_PLAY_STORE_URL;
		
		//create name
		string name = "VELVATIX Kids Play & Learn";
		
		//create caption
		string caption = promoData.TITLE;
		
		//create description
		string description = promoData.BODY;
		
		//create picture
		string picture = PMGameData.MMS_URL_UPLOADS + promoData.IMAGE_URL;
		
		CuriousFacebook.instance.FacebookFeed(link, name, caption, description, picture);	
			
	}

	//FACEBOOK SHARE MESSAGE
	public static void PostMessage (MessageData md)
	{
		messageData = md;
		print("POST MESSAGE");
		
		//create link
		string link = string.Empty;
		string name = string.Empty;
		string caption = string.Empty;
		string description = string.Empty;
		string picture = string.Empty;
		
		// Any content type other than these three leaves all five fields empty, and the feed call
		// below still runs.
		switch(messageData.CONTENT_TYPE){
			case "text":
				link = PMGameData.FACEBOOK_SHARE_GOOGLE_PLAY_STORE_URL;

				//create name
				name = "VELVATIX Kids Play & Learn";
				
				//create caption
				caption = messageData.TITLE;
				
				//create description
				description = messageData.BODY;

				//create picture
				picture = PMGameData.FACEBOOK_SHARE_DEFAULT_IMAGE_URL;
				
			break;
			case "url":
				link = messageData.URL;
				// Only an exact empty string falls back to DESCRIPTION.
				if(messageData.SUBTITLE != string.Empty){
					name = messageData.SUBTITLE;
				}else{
					name = messageData.DESCRIPTION;
				}
				caption = string.Empty;
				description = messageData.BODY;
				picture = string.Empty;
			break;
			case "image":
				link = PMGameData.FACEBOOK_SHARE_GOOGLE_PLAY_STORE_URL;

				//create name
				name = "VELVATIX Kids Play & Learn";

				//create caption
				caption = messageData.DESCRIPTION;
	
				//create description
				description = messageData.BODY;

				//create picture
				picture = PMGameData.MMS_URL_UPLOADS + messageData.URL;
				
			break;
		}
		
		
		//Call function to share to Facebook
		CuriousFacebook.instance.FacebookFeed(link, name, caption, description, picture);
		
	}
	
}
