using UnityEngine;
using System.Collections;






/// <summary>
/// Plays one downloaded audio clip with a play/pause button and a draggable track thumb. The
/// download starts again each time the object is enabled.
/// </summary>
public class FullMessageAudioPlayer : MonoBehaviour
{

	public tk2dUIItem playPauseBtn;
	public tk2dSprite playPauseIconSprite;

	public tk2dUIItem trackThumb;
	public tk2dSlicedSprite trackBG;
	public tk2dSlicedSprite trackProgress;

	public tk2dTextMesh txtCurrentTime;
	public tk2dTextMesh txtTotalTime;

	public bool isPlaying = false;
	public bool isPaused = true;

	public string fileURL;

	public AudioSource audioSource;
	public AudioClip audioClip;

	public bool mousedDownOnTrackThumb = false;





	void Start()
	{
	}


	void OnEnable()
	{
		// The download runs as a coroutine, so the listeners and reset state below are in place
		// before the clip arrives.
		StartCoroutine(initDownload());


		// add listeners to the Item's BtnLoadFullMessage
		addListeners();




		// Each enable starts in the paused state, so the first click on the button calls Play.
		isPlaying = false;
		isPaused = true;
		if (audioSource != null)
		{
			audioSource.Stop();
		}
	}
	IEnumerator initDownload()
	{
		print(" ----------  INIT DOWNLOAD  ----------");


		print("CALLING SERVER AT: " + fileURL);



		WWW www = new WWW(fileURL);
		yield return www;


		if (www.error == null)
		{
			print("LOADED AUDIO: " + www.audioClip);


			handleAudioDownloaded(www.audioClip);
		}
		else
		{
			print("ERROR: " + www.error);
		}

		// show that we finished loading, whether or not the download succeeded...
		FullMessageItem fmi = FindObjectOfType(typeof(FullMessageItem)) as FullMessageItem;
		fmi.contentDownloadComplete();
	}


	void handleAudioDownloaded(AudioClip clip)
	{
		audioClip = clip;
		audioClip.name = "DownloadedAudioClip";



		// init the audio...
		initAudioPlayer();
	}
	public void initAudioPlayer()
	{
		// An existing source is reused. OnDisable destroys it and sets it to null, so a new one is
		// added after the object is enabled again.
		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		audioSource.spatialBlend = 0.0f; // make this sound as sound FX (non 3D)
		audioSource.clip = audioClip;
		audioSource.loop = false;
	}





	public void addListeners()
	{
		playPauseBtn.OnClickUIItem += HandleOnClickUIItem;
		trackThumb.OnDownUIItem += HandleOnDownUIItem;
	}

	public void removeListeners()
	{
		playPauseBtn.OnClickUIItem -= HandleOnClickUIItem;
		trackThumb.OnDownUIItem -= HandleOnDownUIItem;
	}



	void HandleOnClickUIItem(tk2dUIItem obj)
	{
		switch (obj.name)
		{
			case "PlayPauseBtn":

				if (audioSource == null)
				{
					break;
				}

				if (isPaused)
				{
					isPaused = false;
					isPlaying = true; // start the update calculations!
					audioSource.Play();
				}
				else
				{
					isPaused = true;
					isPlaying = true; // still playing, but...
					audioSource.Pause();		
				}

				break;
		}
	}
	void HandleOnDownUIItem(tk2dUIItem obj)
	{
		switch (obj.name)
		{
			case "TrackThumb":
				mousedDownOnTrackThumb = true;

				// pause the audio while we are dragging the mouse down...
				if (audioSource != null)
				{
					audioSource.Pause();
				}

				break;
		}
	}





	void Update()
	{
		if (audioClip != null)
		{
			// MOUSE POINTER POS
			Vector3 mousePos = (Camera.main.ScreenToWorldPoint(Input.mousePosition));
			float trackWidth = trackBG.dimensions.x;
			float totalTime = audioClip.length;
			float currentTime = audioSource.time;



			// double check to see if we are dropping it in place
			if (mousedDownOnTrackThumb)
			{
				if (Input.GetMouseButton(0))
				{
					// mouse button is still down, so drag the track thumb and set the audio current position
					float localPosX = mousePos.x - transform.localPosition.x;


					// Keep the pointer position between 0 and trackWidth before turning it into a
					// time.
					if (localPosX <= 0)
					{
						localPosX = 0;
					}
					if (localPosX >= trackWidth)
					{
						localPosX = trackWidth;
					}


					// With trackWidth 200 and localPosX 50, portion is 25, so a 40 s clip seeks to
					// 10 s.
					float portion = (localPosX / trackWidth) * 100;
					audioSource.time = (portion * totalTime) / 100;


				}
				else
				{
					// mouse button is no longer down, so stop draggin the track thumb...
					mousedDownOnTrackThumb = false;
					// On release, playback resumes only if the user had not paused before
					// dragging.
					if (!isPaused)
					{
						audioSource.Play();
					}
				}
			}




			// END OF AUDIO? TURN OFF
			if (isPlaying && !mousedDownOnTrackThumb && !isPaused && !audioSource.isPlaying)
			{
				// The source stopped on its own at the end of the clip, so rewind it and go back
				// to the paused state.
				isPlaying = false;
				isPaused = true;
				audioSource.time = 0;
				audioSource.Stop();
			}




			// TEXT TIMERS
			txtTotalTime.text = ZUtils.getTimeString(totalTime);
			txtCurrentTime.text = ZUtils.getTimeString(currentTime);




			// TRACK THUMB
			float percentProgress = (currentTime / totalTime) * 100;
			// The thumb sits at the played fraction of the track. 10 s of a 40 s clip on a 200
			// wide track puts it at 50, and the progress bar gets the same width.
			float trackThumbPosX = (percentProgress) * trackWidth / 100.0f;
			Vector2 trackProgressDimens = new Vector2(trackThumbPosX, trackBG.dimensions.y);
			trackProgress.dimensions = trackProgressDimens;
			trackThumb.transform.localPosition = new Vector3(trackThumbPosX, 0f, -1.0f);




			// PLAY/PAUSE ICON
			if (isPaused)
			{
				playPauseIconSprite.SetSprite("btn_game_hub_play_icon");
			}
			else
			{
				playPauseIconSprite.SetSprite("btn_pause_icon");
			}



		}
	}




	void OnDisable()
	{
		removeListeners();


		// Both are destroyed on disable, so the next OnEnable downloads the clip again and builds
		// a new source.
		Destroy(audioSource);
		audioSource = null;


		Destroy(audioClip);
		audioClip = null;
	}
}
