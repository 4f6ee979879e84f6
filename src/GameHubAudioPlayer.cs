/*
 * Plays a clip loaded from Resources on an AudioSource that Start adds to this object. The
 * play/pause button toggles playback, and pressing the track thumb starts a scrub that Update
 * follows while the mouse button is held. Update also syncs the time labels, progress bar width
 * and thumb position with the playback time every frame. It resets everything when the clip ends
 * on its own. OnEnable and OnDisable add and remove listeners and put the player back in the
 * paused state.
 */
using UnityEngine;

public class GameHubAudioPlayer : MonoBehaviour {
	
	public tk2dUIItem playPauseBtn;
	public tk2dSprite playPauseIconSprite;
	public tk2dUIItem trackThumb;
	public tk2dSlicedSprite trackBG;
	public tk2dSlicedSprite trackProgress;
	public tk2dTextMesh txtCurrentTime;
	public tk2dTextMesh txtTotalTime;
	
	public bool isPlaying;
	public bool isPaused = true;
	
	public AudioSource audioSource;
	public AudioClip audioClip;
	
	public bool mousedDownOnTrackThumb;

	void Start () {
		audioClip = Resources.Load("Sounds/Test Audio/test_audio", typeof(AudioClip)) as AudioClip;
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = audioClip;
		audioSource.loop = false;
	}
	
	/// <summary>
	/// OnEnable can run before Start on the first enable, so audioSource may still be null here.
	/// </summary>
	void OnEnable () {
		addListeners();
		isPlaying = false;
		isPaused = true;
		if (audioSource != null) {
			audioSource.Stop();
		}
	}
	
	public void addListeners () {
		playPauseBtn.OnClickUIItem += HandleOnClickUIItem;
		trackThumb.OnDownUIItem += HandleOnDownUIItem;
	}
	
	public void removeListeners () {
		playPauseBtn.OnClickUIItem -= HandleOnClickUIItem;
		trackThumb.OnDownUIItem -= HandleOnDownUIItem;
	}
		
	// called in response to a button click
	private void HandleOnClickUIItem (tk2dUIItem obj) {
		switch (obj.name) {
		case "PlayPauseBtn":
			if (isPaused) {
				isPaused = false;
				isPlaying = true;
				audioSource.Play();
			}
			else {
				isPaused = true;
				// isPlaying stays true while paused; the end-of-clip check in Update also requires
				// isPaused to be false.
				isPlaying = true;
				audioSource.Pause();
			}
			break;
		}
	}
	
	// called in response to a button click
	private void HandleOnDownUIItem (tk2dUIItem obj) {
		switch (obj.name) {
		case "TrackThumb":
			mousedDownOnTrackThumb = true;
			// Playback pauses for the scrub; on release Update resumes it only if the user had not
			// paused.
			audioSource.Pause();
			break;
		}
	}
	
	void Update () {
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		float trackSize = trackBG.dimensions.x;
		float audioLength = audioClip.length;
		float currentTime = audioSource.time;
		
		if (mousedDownOnTrackThumb) {
			if (Input.GetMouseButton(0)) {
				// Thumb offset is the mouse world x minus this object's local x, clamped to [0,
				// trackSize]. Example: a track 400 wide and an offset of 100 give 25%, which sets
				// a 60 s clip to 15 s.
				float newTrackDimensionX = mousePos.x - this.transform.localPosition.x;
				if (newTrackDimensionX <= 0) newTrackDimensionX = 0;
				if (newTrackDimensionX >= trackSize) newTrackDimensionX = trackSize;
				float percentMouseIsAt = (((newTrackDimensionX) / trackSize) * 100);
				audioSource.time = percentMouseIsAt*audioLength/100;
			} else {
				mousedDownOnTrackThumb = false;
				if (!isPaused) {
					audioSource.Play();
				}
			}
		}
		
		// The clip ended by itself: the player was meant to be playing, no scrub is active and the
		// AudioSource has stopped, so it rewinds to 0 and shows the play icon.
		if (isPlaying && !mousedDownOnTrackThumb && !isPaused) {
			if (!audioSource.isPlaying) {
				isPlaying = false;
				isPaused = true;
				audioSource.time = 0;
				audioSource.Stop();
			}
		}		
		
		txtTotalTime.text = ZUtils.getTimeString(audioLength);
		txtCurrentTime.text = ZUtils.getTimeString(currentTime);
		
		// Progress width is currentTime / length × trackSize, for example 30 s of 120 s on a
		// 400-wide track gives 100; the thumb is placed at the same x.
		float percentAudioDone = (((currentTime) / audioLength) * 100);
		float trackDimensionX = ((percentAudioDone*trackSize)/100);
		Vector2 newTrackSize = new Vector2(trackDimensionX, trackBG.dimensions.y);
		trackProgress.dimensions = newTrackSize;
		
		trackThumb.transform.localPosition = new Vector3(trackDimensionX,0, -1);
		
		if (isPaused) {
			playPauseIconSprite.SetSprite("btn_game_hub_play_icon");
		}
		else {
			playPauseIconSprite.SetSprite("btn_pause_icon");
		}
	}
	
	void OnDisable () {
		removeListeners();
		isPlaying = false;
		isPaused = true;
		audioSource.time = 0;
		audioSource.Stop();
	}
	
}
