using UnityEngine;

/// <summary>
/// Overlay shown while content loads; it ends either through the close animation finishing or
/// through a 5 second timer that also destroys it.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	public tk2dSlicedSprite bg;
	
	public tk2dTextMesh txtLoading;
	
	public tk2dSpriteAnimator animator;
	
	public bool waitingToClose;
	public bool loadingComplete;
	public bool ignoreLoadingComplete;
	
	private bool runLoadingScreenTimer;
	/// <summary>
	/// Seconds left before the overlay ends itself whether or not loading has finished.
	/// </summary>
	private float loadingScreenTimer = 5f;

	// Use this for initialization
	void Start ()
	{
		name = "LoadingScreen";
		
		waitingToClose = false;
		loadingComplete = false;
		
		runLoadingScreenTimer = true;	
		
		// apply event handler for animation events
		animator.AnimationEventTriggered += handleAnimationEvent;
		animator.AnimationCompleted += handleAnimationCompleted;		
	}
	
	/// <summary>
	/// Resets the overlay for reuse; the timer goes back to 5 seconds and the open spin restarts.
	/// </summary>
	public void initLoadingScreen()
	{
		waitingToClose = false;
		loadingComplete = false;
		
		runLoadingScreenTimer = true;
		loadingScreenTimer = 5f;

		// make sure we are using our loader version
		animator.Play("LoaderOpenSpin");
	}
	
	void handleAnimationEvent (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame)
	{
		// The close clip starts only from frame 10 of a playing clip, so the close waits for that
		// point in the loop.
		if (frame == 10) {
			if (waitingToClose == true) {
				playCloseAnimation();
				// Cleared here, but Update sets it again on every frame while loadingComplete
				// stays true.
				waitingToClose = false;
			}
		}
	}

	/// <summary>
	/// Fires for any clip that completes, so the current screen is told to go on once the close
	/// clip ends.
	/// </summary>
	void handleAnimationCompleted (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		endLoadingScreen ();
	}

	/// <summary>
	/// Ends the overlay once, at the close clip's end or the timer's: the current screen is told before the object
	/// is destroyed, so it still goes on after a timeout.
	/// </summary>
	void endLoadingScreen ()
	{
		runLoadingScreenTimer = false;
		initEndLoadingScreen ();
		killLoadingScreen ();
		Destroy (gameObject);
	}

	/// <summary>
	/// Scene index 0 is the init screen, 1 is home and 3 is the game hub; any other index does
	/// nothing.
	/// </summary>
	void initEndLoadingScreen ()
	{
		print ("INIT END LOADING SCREEN - PMGameData.CURRENT_SCENE_INDEX: " + PMGameData.CURRENT_SCENE_INDEX);
		
		switch (PMGameData.CURRENT_SCENE_INDEX) {
		case PMGameData.SCREEN_INIT:
			
			ScreenInit screenInit = (ScreenInit)GameObject.FindObjectOfType (typeof(ScreenInit));
						
			if (screenInit) {
				screenInit.handleMMSManagerInitialLoadComplete ();
			}
							
			break;
		case PMGameData.SCREEN_HOME:
										
			ScreenHome homeScreen = (ScreenHome)GameObject.FindObjectOfType (typeof(ScreenHome));
	
			if (homeScreen) {
				homeScreen.handleDownloadedNewMessages ();
			}
			
			break;
		case PMGameData.SCREEN_GAME_HUB:
			
			GameHub gameHub = (GameHub)GameObject.FindObjectOfType (typeof(GameHub));
						
			if (gameHub) {
				gameHub.handleDownloadedNewMessages();
			}
			
			break;
		}
	}
	
	void playCloseAnimation ()
	{
		animator.Play ("LoaderClose");
	}

	// Update is called once per frame
	void Update ()
	{
		// CLOSE
		if (loadingComplete == true) {
			// With this flag the screen is told once and loadingComplete is cleared.
			if (ignoreLoadingComplete == true) {
				// close loading screen at the first frame that we receive loading complete
				loadingComplete = false;
				initEndLoadingScreen ();
			} else {
				waitingToClose = true;
			}
		}
		
		// LOADING SCREEN TIMER
		if (runLoadingScreenTimer == true) {
			
			// Counts down by frame time, so a 5 second limit ends on the first frame at or below
			// zero.
			if (loadingScreenTimer > 0f) {
				loadingScreenTimer -= Time.deltaTime;
			} else {
				endLoadingScreen ();
			}	
		}
	}
	
	public void killLoadingScreen()
	{
		animator.AnimationEventTriggered -= handleAnimationEvent;
		
		waitingToClose = false;
		loadingComplete = false;		
		
	}
	
}
