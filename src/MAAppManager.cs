/*
 * Runs the catalog screen as a scene singleton. It sorts the device into phone or tablet by
 * physical screen diagonal and starts the download when LoadApp is called. It sends each parsed
 * game to both the landscape (index 0) and portrait (index 1) layout managers of that device
 * class, and switches the active layout as the screen turns. The component stays disabled until
 * LoadApp, so the orientation check runs only while the catalog is open. OnAppClosed disables it
 * again and raises eventMAClosed.
 */
using UnityEngine;

public class MAAppManager : MonoBehaviour 
{    
    public static MAAppManager instance;  
    /// <summary>
    /// These and the ROTATION values match Android's Configuration orientation and Surface rotation
    /// constants, so values read through JNI compare directly.
    /// </summary>
    public static int  ORIENTATION_UNDEFINED = 0;
    public static int  ORIENTATION_PORTRAIT = 1;
    public static int  ORIENTATION_LANDSCAPE = 2;
    public static int ROTATION_0 = 0;
    public static int ROTATION_180 = 2;
    public static int ROTATION_270 = 3;
    public static int ROTATION_90 = 1;
    /// <summary>
    /// Return codes of the two phone-versus-tablet tests; DetectTabletPhone treats anything other
    /// than PORTRAIT as a tablet.
    /// </summary>
    public static int PORTRAIT = 0;
    public static int PORTRAIT_UPSIDEDOWN = 1;
    public static int LANDSCAPE = 2;
    public static int LANDSCAPE_LEFT = 3;
    public Texture2D defaultGameIconTex;
    public PlatformType typePlatform;
    [SerializeField]
    ScreenOrientation lastOrientation = 0;
    private AndroidJavaObject mConfig = null;
    private AndroidJavaObject mWindowManager = null;
 
    [SerializeField] private TYPE_STATUS __status;
    /// <summary>
    /// Every state change is logged with its old and new value.
    /// </summary>
    public TYPE_STATUS status { 
        get {
            return __status;
        }
        set {
            MADebug.Log ("AppState Change : " + __status + "->" + value);
            __status = value;
        }
    }

    public MALayoutMgr[] guiPhoneMgrs;
    public MALayoutMgr[] guiTabletMgr;
    public delegate void delegateMAClosed();
    public event delegateMAClosed eventMAClosed;
    public bool bTablet {get; set;}

	void Awake () 
    {
        // A second instance removes only this component and leaves the first as the singleton.
        if (instance != null) 
        {
            DestroyImmediate(this);
            return;
        }
        instance = this;
        status = TYPE_STATUS.Initialized;
        bTablet = false;

        Debug.Log("Detecting DetectTabletPhone");

        typePlatform = DetectTabletPhone();
        typePlatform = PlatformType.android;
	}

	void Start ()
	{
		// FixedUpdate stays off until LoadApp enables the component.
		enabled = false;
	}

    PlatformType DetectTabletPhone()
    {
        bTablet = false;
        Debug.Log("Detecting Android Phone vs Tablet");
        // Test2 returns LANDSCAPE for a diagonal above 5.5 inches, so only larger screens count as
        // tablets.
        int result = AndroidPhoneVsTabletTest2();
        if (result == PORTRAIT)
        {
            return PlatformType.android_phone;
        }
        else
        {
            bTablet = true;
            return PlatformType.android_tablet;
        }
    }

	void OnDestroy () 
    {
        if (instance == this) 
        {
            instance = null;
        }
    }

    /// <summary>
    /// Listeners run before the component is disabled. Clearing lastOrientation makes the next
    /// LoadApp apply a layout even if the orientation has not changed.
    /// </summary>
    public void OnAppClosed()
    {
        if (eventMAClosed != null) 
        {
            eventMAClosed();
        }
		enabled = false;
		lastOrientation = 0;
    }

	public void LoadApp (string url = null)
	{
		// Enabling first lets FixedUpdate keep tracking rotation, and the direct call applies the
		// layout at once rather than on the next physics step.
		enabled = true;
		FixedUpdate(); //Initialize the right orientation if it does not work.
        MAJsonDownloader.instance.FetchData(url,true);
	}
    /// <summary>
    /// The parser calls this after all three lists are added. Both layouts of the current device
    /// class are told, then the parsed JSON trees are cleared and a collection is forced to release
    /// them.
    /// </summary>
    public void OnFinishedParsing()
    {
        if (bTablet)
        {
            guiTabletMgr[0].OnFinishedParsing();
            guiTabletMgr[1].OnFinishedParsing();

        }
        else
        {
            guiPhoneMgrs[0].OnFinishedParsing();
            guiPhoneMgrs[1].OnFinishedParsing();
        }
		MAJParser.instance.arrJson[0].Clear();
		MAJParser.instance.arrJson[1].Clear();
		MAJParser.instance.arrJson[2].Clear();
        System.GC.Collect();
    }

	/// <summary>
	/// Only the layout for the current orientation stays active. Sides are passed as horizontal
	/// then vertical: a 1920x1080 screen gives the landscape layout (1920, 1080) and, in portrait,
	/// the portrait layout (1080, 1920).
	/// </summary>
	void FixedUpdate () 
    {
		if (	Screen.orientation == ScreenOrientation.LandscapeLeft ||
			    Screen.orientation == ScreenOrientation.LandscapeRight)
		{
	        // Landscape stands for both landscape variants, so turning from left to right
	        // landscape does not rebuild the layout.
	        if (lastOrientation != ScreenOrientation.Landscape)
			{				
				lastOrientation = ScreenOrientation.Landscape;
                
				float greaterSide = 0;
				float smaller = 0;
				if (Screen.width > Screen.height)
				{
					greaterSide = Screen.width;
					smaller = Screen.height;
				}
				else
				{
					greaterSide = Screen.height;
					smaller = Screen.width;
				}
                if (bTablet)
                {
                    guiTabletMgr[0].gameObject.SetActive(true);
 				    guiTabletMgr[0].OptimizeGUITransforms(greaterSide,smaller);
                    guiTabletMgr[1].gameObject.SetActive(false);
                }
                else
                {
                    guiPhoneMgrs[0].gameObject.SetActive(true);
 				    guiPhoneMgrs[0].OptimizeGUITransforms(greaterSide,smaller);
                    guiPhoneMgrs[1].gameObject.SetActive(false);
                }

				Debug.Log("Orientation changing to Landscape");	
			}
		}
		
		if (	Screen.orientation == ScreenOrientation.Portrait ||
			    Screen.orientation == ScreenOrientation.PortraitUpsideDown)
		{
	        if (lastOrientation != ScreenOrientation.Portrait)
			{				
				lastOrientation = ScreenOrientation.Portrait;
				
				float greaterSide = 0;
				float smaller = 0;
				if (Screen.width < Screen.height)
				{
					greaterSide = Screen.height;
					smaller = Screen.width;
				}
				else
				{
					greaterSide = Screen.width;
					smaller = Screen.height;
				}
                if (bTablet)
                {
                    guiTabletMgr[1].gameObject.SetActive(true);
 				    guiTabletMgr[1].OptimizeGUITransforms(smaller,greaterSide);
                    guiTabletMgr[0].gameObject.SetActive(false);
                }
                else
                {
                    guiPhoneMgrs[1].gameObject.SetActive(true);
 				    guiPhoneMgrs[1].OptimizeGUITransforms(smaller,greaterSide);
                    guiPhoneMgrs[0].gameObject.SetActive(false);
                }

				Debug.Log("Orientation changing to Portrait");	
			}
		}


	}

    /// <summary>
    /// Each game goes into both layouts so either can show it after a rotation. The image request
    /// starts only after the items exist, because ImageDownloaded writes into them.
    /// </summary>
    public void AddGameItem(GameData gData)
    {
        if (gData.type == GameType.featured)
        {
            if (!bTablet)
            {
                guiPhoneMgrs[0].AddFeaturedItem(gData);
                guiPhoneMgrs[1].AddFeaturedItem(gData);
            }
            else
            {
                guiTabletMgr[0].AddFeaturedItem(gData);
                guiTabletMgr[1].AddFeaturedItem(gData);
            }
        }
        else
        {
            if (!bTablet)
            {
                guiPhoneMgrs[0].AddNormalItem(gData);
                guiPhoneMgrs[1].AddNormalItem(gData);
            }
            else
            {
                guiTabletMgr[0].AddNormalItem(gData);
                guiTabletMgr[1].AddNormalItem(gData);
            }
        }

        MAResManager.instance.LoadImage(gData);
    }
    /// <summary>
    /// Expects two UI items in the list for the game's type, one per layout, and gives both the
    /// same texture.
    /// </summary>
    public void ImageDownloaded(GameData gData)
    {
        if (gData.type == GameType.featured)
        {
            gData.behFeatured[0].icon.mainTexture = gData.imageTexture;
            gData.behFeatured[1].icon.mainTexture = gData.imageTexture;
        }
        else
        {
            gData.behOther[0].pic.mainTexture = gData.imageTexture;
            gData.behOther[1].pic.mainTexture = gData.imageTexture;
        }
    }

    /// <summary>
    /// Finds devices whose natural orientation is landscape: landscape at rotation 0 or 180, or
    /// portrait at 90 or 270. The window manager and configuration are fetched once from the
    /// current activity and kept for later calls.
    /// </summary>
    public int AndroidPhoneVsTabletTest()
    {
        if (mWindowManager == null || mConfig == null)
        {
    	    MADebug.Log("getting activities from droid");
            using (AndroidJavaObject activityObj =
            new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"))
            {
                mWindowManager = activityObj.Call<AndroidJavaObject>("getSystemService", "window");
                mConfig = activityObj.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration");
            }
        }
        Debug.Log(mWindowManager);
        Debug.Log(mConfig);

        int rotation = mWindowManager.Call<AndroidJavaObject>("getDefaultDisplay").Call<int>("getRotation");
        int orientation = mConfig.Get<int>("orientation");

        MADebug.Log("default rotation : " + rotation + " --" + orientation);

        if ((rotation == ROTATION_0 || rotation == ROTATION_180)
            &&
            orientation == ORIENTATION_LANDSCAPE
          )
        {
            MADebug.Log("TABLET detected --");
            return LANDSCAPE;
        }
        // if rotation is 90 or 270 and orientation is portrait
        if ((rotation == ROTATION_90 || rotation == ROTATION_270)
            &&
            orientation == ORIENTATION_PORTRAIT
          )
        {
            MADebug.Log("TABLET detected --");
            return LANDSCAPE;
        }
        return PORTRAIT;
    }

    /// <summary>
    /// Takes the diagonal from the pixel counts and densities of both axes. For example, 3 by 4
    /// inches gives 5, not above 5.5, so the result is PORTRAIT and the device counts as a phone.
    /// </summary>
    public int AndroidPhoneVsTabletTest2()
    {
        DisplayMetricsAndroid.DisplayMetricsAndroid1(); //This function sets all the necessary things    
        float widthInches = DisplayMetricsAndroid.WidthPixels / DisplayMetricsAndroid.XDPI;
        float heightInches = DisplayMetricsAndroid.HeightPixels / DisplayMetricsAndroid.YDPI;

        double physicalSize = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));

        MADebug.Log("PHYSICAL SCREEN SIZE : " + physicalSize);

        if (physicalSize > 5.5)
            return LANDSCAPE;
        else
            return PORTRAIT;
    }
}
