/*
 * Drives the startup screen. Enabling it schedules a fade of the splash and then of the cover box,
 * and the end of that chain starts the Google Play downloader. Start applies global engine
 * settings and a quality level. Once handleMMSManagerInitialLoadComplete is called, a welcome clip
 * plays and a countdown runs, with a second clip under five seconds. At zero or on a press, the
 * black box is shown, and its BlackBoxShowComplete loads ScreenHome. The two animators replay
 * "Wave" after each completion.
 */
using UnityEngine;
using Holoville.HOTween;

public class ScreenInit : MonoBehaviour 
{
	public tk2dCamera cam;
	public tk2dCameraAnchor upperRightAnchor;
	
	public BlackBox blackBox;
	public tk2dSpriteFromTexture fakeSplash;
	public tk2dSlicedSprite fakeSplashBG;
	public tk2dSlicedSprite fakeBlackBox;
	public ULSGooglePlay googlePlay;
	public bool runTimer;
	
	/// <summary>
	/// Seconds before the home screen loads. It is zeroed when the debugger names a game to jump
	/// to.
	/// </summary>
	public float nextScreenTimer = 10;
	
	private bool playedTapVO;
	
	private bool soundManagerReady;
	private bool initVOLoaded;
	public LoadingScreen loadingScreen;
	
	public FateAnimator dee;
	public FateAnimator del;
	
	//--------------------------
	
	private void OnEnable ()
	{
		// The fade chain starts 1.5 seconds after the object is enabled.
		base.Invoke("hideFakeSplash",1.5f);
		
		// Both animators share one handler, which replays each one's Wave 0.1 seconds after it
		// finishes, so they loop.
		dee.AnimationCompleted += HandleComplete;
		del.AnimationCompleted += HandleComplete;
	}
	
	//--------------------------
	
	private void hideFakeSplash()
	{
		TweenParms nextTweenParms = new TweenParms();
		nextTweenParms.AutoKill(true);
		nextTweenParms.Ease(EaseType.EaseInOutCubic);
		// Both tweens run 0.5 seconds, and only the second one carries the completion callback
		// that continues the chain.
		nextTweenParms.Prop("color",new Color(0,0,0,1));
		HOTween.To(fakeSplashBG,.5f, nextTweenParms);
		
		tk2dSprite nextSprite = fakeSplash.transform.GetComponent<tk2dSprite>();
		nextTweenParms = new TweenParms();
		nextTweenParms.AutoKill(true);
		nextTweenParms.Ease(EaseType.EaseInOutCubic);
		nextTweenParms.Prop("color",new Color(0,0,0,1));
		nextTweenParms.OnComplete(fakeSplashHidden);
		HOTween.To(nextSprite,.5f, nextTweenParms);
	}
	
	private void fakeSplashHidden()
	{
		Destroy(fakeSplash.gameObject);
		Destroy(fakeSplashBG.gameObject);
		
		hideFakeBlackBox();
	}
	
	private void hideFakeBlackBox()
	{
		TweenParms nextTweenParms = new TweenParms();
		nextTweenParms.AutoKill(true);
		nextTweenParms.Ease(EaseType.EaseInOutCubic);
		nextTweenParms.Prop("color",new Color(0,0,0,1));
		nextTweenParms.OnComplete(blackBoxHidden);
		HOTween.To(fakeBlackBox,.5f, nextTweenParms);
	}
	
	private void blackBoxHidden()
	{
		Destroy(fakeBlackBox.gameObject);
		
		// The downloader starts only at the end of the fade chain.
		googlePlay.startGooglePlayDownloader();
	}
	
	//--------------------------
	
	private void OnDisable ()
	{
		dee.AnimationCompleted -= HandleComplete;
		del.AnimationCompleted -= HandleComplete;
	}
	
	//--------------------------

	private void HandleComplete (FateAnimator animator, FateSequenceData sequence)
	{
		if (animator == dee)
		{
			base.Invoke("PlayDee",.1f);
		}
		
		if (animator == del)
		{
			base.Invoke("PlayDel",.1f);
		}
	}
	
	//--------------------------

	private void PlayDee()
	{
		dee.Play ("Wave");
	}
	
	private void PlayDel()
	{
		del.Play ("Wave");
	}
	
	//--------------------------

	private void Start ()
	{
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		// Sets a fixed step of 0.001 seconds, which is 1000 physics steps per second.
		Time.fixedDeltaTime = .001f;
		Physics.gravity = new Vector3(0, -100, 0);
		
		PMGameData.GAME_IS_PAUSED = false;
		
		HOTween.Init(true,true,false);
		
		// Screen size is taken as twice the upper-right anchor's local position.
		PMGameData.SCREEN_RESOLUTION = new Vector2(upperRightAnchor.transform.localPosition.x * 2,upperRightAnchor.transform.localPosition.y * 2);
		
		// Quality level 1 is used when the target height is at least the native height, and 0
		// otherwise.
		if (cam.TargetResolution.y >= cam.nativeResolutionHeight)
		{
			QualitySettings.SetQualityLevel(1);
		}
		else
		{
			QualitySettings.SetQualityLevel(0);
		}
		
		PMGameData.CURRENT_SCENE_INDEX = PMGameData.SCREEN_INIT;
		Debug.Log("Quality: " + QualitySettings.GetQualityLevel());

		PMDebugger debugger = FindObjectOfType(typeof(PMDebugger)) as PMDebugger;
		if (debugger && debugger.jumpToGame != string.Empty)
		{
			nextScreenTimer = 0;
		}
	}

	
	public void continueFromSaveManager()
	{
		PMGameData.HOME_TOOLTIPS_COMPLETE = SaveManager.PlayerSlots[SaveManager.CurrentSlot].HomeTooltipsComplete;
		PMGameData.GAME_HUB_TOOLTIPS_COMPLETE= SaveManager.PlayerSlots[SaveManager.CurrentSlot].GameHubTooltipsComplete;
		
		// MMS loading starts one second after the save slot's tooltip flags are copied.
		base.Invoke("initLoadMMSData", 1);
	}
	
	private void initLoadMMSData()
	{
		loadingScreen = Instantiate(Resources.Load("Loading Screen/LoadingScreen", typeof(LoadingScreen))) as LoadingScreen;
		loadingScreen.initLoadingScreen();
		MMSManager.loadMMSData();
		MMSManager.saveMMSData();
		MMSManager.loadJSON(PMGameData.MMS_URL_INDEX);
	}
	
	public void handleMMSManagerInitialLoadComplete()
	{
		// The loading screen exists only if initLoadMMSData ran first.
		if (loadingScreen)
		{
			loadingScreen.killLoadingScreen();
			Destroy(loadingScreen.gameObject);
		}
		
		SoundManager.PlayVoiceOver("welcome_1_" + PMGameData.CURRENT_LANGAUGE, "Init", 0, false, false);
		runTimer = true;
	}
	
	//--------------------------

	public void BlackBoxHideComplete()
	{
	}

	//--------------------------

	public void BlackBoxShowComplete()
	{
		Application.LoadLevel("ScreenHome");
	}

	//--------------------------

	public void loadHomeScreen()
	{
		blackBox = FindObjectOfType(typeof(BlackBox)) as BlackBox;
		// BlackBox is told which scene object is current before it is shown.
		blackBox.currentScene = gameObject;
		
		blackBox.show();
	}
	
	//--------------------------
	
	private void Update ()
	{
		if (!soundManagerReady)
		{
			// Polls every frame until a SoundManager exists, then loads the Init bank once.
			SoundManager nextSoundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			if (nextSoundManager)
			{
				soundManagerReady = true;
			}
			
			if (soundManagerReady)
			{
				SoundManager.LoadVoiceOver("Init");
			}
		}
		
		if (runTimer)
		{	
			// With the default 10 seconds, the second clip starts about 5 seconds after the
			// countdown begins.
			if (nextScreenTimer < 5 && !playedTapVO)
			{
				playedTapVO = true;
				SoundManager.PlayVoiceOver("welcome_2_"+ PMGameData.CURRENT_LANGAUGE, "Init", 0, false, false);
			}
			
			
			if (nextScreenTimer > 0)
			{
				nextScreenTimer -= Time.deltaTime;
			}
			else
			{
				runTimer = false;
				
				loadHomeScreen();
			}
			
			// A held primary press also skips the rest of the countdown.
			if (Input.GetMouseButton(0))
			{	
				runTimer = false;
				loadHomeScreen();
			}
		}
	}
	
	//--------------------------
	
	private void OnDestroy()
	{
		// Unloads the Init bank loaded in Update.
		SoundManager.UnloadVoiceOver("Init");
	}
}
