/*
 * Wraps the Facebook SDK so a scene can post a feed story with one call and hear the outcome
 * through static callbacks. FacebookFeed stores the link fields and logs in first when needed;
 * DoFeed then posts them. LogCallback reports cancel, success or failure to whichever static
 * callback is set. Awake initializes the SDK and registers the instance.
 */
using UnityEngine;
using SimpleJSON;

public class CuriousFacebook : MonoBehaviour 
{
    public delegate void FacebookCanceledCallback();
    public delegate void FacebookFeedSuccessCallback();
    public delegate void FacebookFeedFailedCallback();

    /// <summary>
    /// Static multicast slots: subscribers outlive scene loads until removed or CleanAllCallbacks
    /// runs. Firing an empty slot is skipped by null checks.
    /// </summary>
    public static FacebookCanceledCallback OnFacebookCanceledCallback { get; set; }
    public static FacebookFeedSuccessCallback OnFacebookFeedSuccessCallback { get; set; }
    public static FacebookFeedFailedCallback OnFacebookFeedFailedCallback { get; set; }  

    /// <summary>
    /// Set in Awake; the last instance to wake overwrites it, and it stays null before any wakes.
    /// </summary>
    private static CuriousFacebook _instance = null;    
    public static CuriousFacebook instance 
    {
        get { return _instance; }
    }

    /// <summary>
    /// Set only by OnInitComplete. While false, FacebookLogin re-runs init instead of logging in.
    /// </summary>
    private bool facebookInit = false;
            
    /// <summary>
    /// Holds the five feed fields between FacebookFeed and the post, so DoFeed can run later from
    /// the login callback.
    /// </summary>
    private string[] feedParams = null;

    #region Awake

    void Awake() 
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
        
        //init
        StartFacebook();
    }

    #endregion

    #region Clean

    /// <summary>
    /// Removes every subscriber from all three slots, leaving each null.
    /// </summary>
    public void CleanAllCallbacks() 
    {
        //on cancel feed
        if(OnFacebookCanceledCallback != null && OnFacebookCanceledCallback.GetInvocationList() != null) 
        {
            // GetInvocationList returns a separate array, so removing from the field inside the
            // loop doesn't disturb the iteration.
            foreach(FacebookCanceledCallback invocation in OnFacebookCanceledCallback.GetInvocationList()) 
            {
                OnFacebookCanceledCallback -= invocation;
            }
        }
                
        //on successful feed        
        if(OnFacebookFeedSuccessCallback != null && OnFacebookFeedSuccessCallback.GetInvocationList() != null) 
        {
            foreach(FacebookFeedSuccessCallback invocation in OnFacebookFeedSuccessCallback.GetInvocationList()) 
            {
                OnFacebookFeedSuccessCallback -= invocation;
            }   
        } 

        //on failed feed        
        if(OnFacebookFeedFailedCallback != null && OnFacebookFeedFailedCallback.GetInvocationList() != null) 
        {
            foreach(FacebookFeedFailedCallback invocation in OnFacebookFeedFailedCallback.GetInvocationList()) 
            {
                OnFacebookFeedFailedCallback -= invocation;
            }   
        }
    }  

    #endregion

    #region Login

    void StartFacebook() 
    {
        FB.Init(OnInitComplete);
    }

    void OnInitComplete() 
    {
        print("CuriousFacebook: Initialized!");
        facebookInit = true;
    }

    /// <summary>
    /// Before init finishes, this re-inits and returns without logging in. The stored feed is then
    /// not posted until FacebookFeed is called again.
    /// </summary>
    void FacebookLogin() 
    {
        if(!facebookInit) 
        {
            StartFacebook();
            return;
        }

        FB.Login("publish_actions", OnLoginComplete);
    }  

    /// <summary>
    /// A successful login goes straight to DoFeed with the stored fields; any other outcome counts
    /// as a cancel.
    /// </summary>
    void OnLoginComplete(FBResult result) 
    {
        Debug.Log("OnLoginComplete: " + result.Text);
        if(FB.IsLoggedIn) 
        {
            DoFeed();
        }
        else 
        {
            if(OnFacebookCanceledCallback != null) 
            {
                OnFacebookCanceledCallback();
            }
        }
    }

    #endregion

    #region Feed    

    /// <summary>
    /// Every field defaults to empty. Example: FacebookFeed(url) while logged out stores {url, "",
    /// "", "", ""}, logs in, and posts from OnLoginComplete.
    /// </summary>
    public void FacebookFeed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "") 
    {
        feedParams = new string[]{link, linkName, linkCaption, linkDescription, picture};
        if(!FB.IsLoggedIn) 
        {
            FacebookLogin();
            return;
        }
        DoFeed();
    }

    /// <summary>
    /// Does nothing before the first FacebookFeed call, while feedParams is null.
    /// </summary>
    void DoFeed() 
    {      
        if(feedParams != null) 
        {
            print("------  FACEBOOK FEED PARMS  ------");
            print("--  FEED PARM 0  --");
            print(feedParams[0]);
            print("--  FEED PARM 1  --");
            print(feedParams[1]);
            print("--  FEED PARM 2  --");
            print(feedParams[2]);
            print("--  FEED PARM 3  --");
            print(feedParams[3]);
            print("--  FEED PARM 4  --");
            print(feedParams[4]);
            FB.Feed(string.Empty, feedParams[0], feedParams[1], feedParams[2], feedParams[3], feedParams[4], string.Empty, string.Empty, string.Empty, string.Empty, null, LogCallback);
        }      
    }

    void LogCallback(FBResult result)
    {
        Debug.Log("LogCallback Text: " + result.Text);
        Debug.Log("LogCallback Error: " + result.Error);
        
        // A response whose cancelled key is true counts as a cancel even without an error.
        // Otherwise a null Error means success and anything else means failure.
        JSONNode parsedRes = JSON.Parse(result.Text);
        if(parsedRes != null && parsedRes["cancelled"] != null && parsedRes["cancelled"].AsBool) 
        {
            if(OnFacebookCanceledCallback != null) 
            {
                OnFacebookCanceledCallback();
            }
        } 
        else 
        {
            if(result.Error == null) 
            {
                if(OnFacebookFeedSuccessCallback != null) 
                {
                    OnFacebookFeedSuccessCallback();
                }
            }
            else 
            {
                if(OnFacebookFeedFailedCallback != null) 
                {
                    OnFacebookFeedFailedCallback();
                }
            }
        }
    }

    #endregion    
}
