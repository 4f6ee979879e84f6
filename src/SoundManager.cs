/*
 * Builds a tree of child GameObjects, each with one AudioSource, under a manager that survives
 * scene loads. Music clips sit directly under the manager, while sound effects and voiceover sit
 * in "SFX/<gameID>/" and "VO/<gameID>/" batches that are loaded and unloaded per scene. The static
 * API finds a source by that slash path, so Start must have run first because it sets soundObject
 * and both batch roots. For one-shot clips, timePlaying stores a start time per path, and the
 * isPlaying checks compare elapsed time with clip length. PlayVoiceOverChain queues voiceover
 * lines and Update plays them one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class SoundManager : MonoBehaviour {
	//AUDIO BUS
	public const string ID_SHARED = "Shared";
	public const string ID_INIT = "Init";
	public const string ID_HOME = "Home";
	public const string ID_BATH_TIME = "BathTime";
	public const string ID_AT_THE_ZOO = "AtTheZoo";
	public const string ID_PLAYGROUND = "Playground";
	public const string ID_AT_A_PARTY = "ATAParty";
	public const string ID_PLAYTIME = "Playtime";
	public const string ID_GROCERY_STORE = "GroceryStore";
	public const string ID_LIBRARY = "Library";
	public const string ID_IN_THE_GARDEN = "InTheGarden";
	public const string ID_ON_A_BUS_OR_TRAIN = "OnABusOrTrain";
	public const string ID_KITCHEN = "Kitchen";
	public const string ID_IN_THE_CAR = "InTheCar";
	public const string ID_IN_TOWN = "InTown";
	public const string ID_RESTAURANT = "Restaurant";
	public const string ID_STICKERS = "Stickers";

	public static SoundManager Instance;

	public static Transform soundObject;
	/// <summary>
	/// When false, PlaySound, StopSound and changeVolume return without acting, and isPlayingSound
	/// reports false.
	/// </summary>
	public static bool playSounds = true;
	public static List<string> music = new List<string>();
	public static List<string> sfx = new List<string>();
	public static List<string> vo = new List<string>();
	public static List<AudioSource> ambientSounds;
	/// <summary>
	/// Keyed by the full child path, such as "SFX/Shared/name". Entries are added when a batch
	/// loads and removed when it unloads.
	/// </summary>
	public static Dictionary<string,float> timePlaying = new Dictionary<string, float>();
	/// <summary>
	/// Volume change per frame in the fade coroutines; a fade from 1 to 0 takes about 20 frames.
	/// </summary>
	float fadeSpeed = 0.05f;
	private static GameObject soundEffects;
	private static GameObject voiceover;
	/// <summary>
	/// Extra seconds added to a voiceover's length before isPlayingVoiceover reports it finished.
	/// </summary>
	private static float voiceoverGap = 0.5f;
	public delegate void SFXFinishCallback();
	public static SFXFinishCallback OnSFXFinishCallback { get; set; }
	
	public delegate void SFXLoadFinishCallback();
	public static SFXLoadFinishCallback OnSFXLoadFinishCallback { get; set; }
	
	public delegate void VOFinishCallback();
	public static VOFinishCallback OnVOFinishCallback { get; set; }
	
	public delegate void VOLoadFinishCallback();
	public static VOLoadFinishCallback OnVOLoadFinishCallback { get; set; }
	
	public static string currentMusic = string.Empty;
	public static bool isFading = false;
	public static bool musicMuted = false;
	private static AudioSource currentVoiceOver;
	public static bool forceDuck = false;

	/// <summary>
	/// Each entry holds name, gameID, delay and dontOverride as strings, and Update parses the last
	/// two back.
	/// </summary>
	static List<string[]> voiceoverChain;
	static bool isPlayingChain = false;
	static bool isVoiceoverPlaying = false;
	
	void Start ()
	{
		Instance = this;
		// Kept across scene loads, so the static references set below stay valid.
		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<AudioListener>();
		
		soundObject = this.transform;
		
		soundEffects = new GameObject("SFX");
		soundEffects.transform.parent = soundObject;
		
		voiceover = new GameObject("VO");
		voiceover.transform.parent = soundObject;
		
		UnityEngine.Object[] loadedMusic = Resources.LoadAll("Sounds/Music");
		foreach (var u in loadedMusic)
		{
			music.Add(u.name);
		}
	
		foreach(string u in music)
		{
			GameObject goSound = new GameObject(u);
			goSound.transform.parent = this.transform;
			goSound.AddComponent<AudioSource>();
			goSound.GetComponent<AudioSource>().playOnAwake = false;
			// Music sources loop and start silent at volume 0, so xFadeMusic fades them in from
			// zero.
			goSound.GetComponent<AudioSource>().loop = true;				
			goSound.GetComponent<AudioSource>().clip = Resources.Load("Sounds/Music/" + u) as AudioClip;
			goSound.GetComponent<AudioSource>().volume = 0;
			goSound.GetComponent<AudioSource>().priority = 126;
		}
		
		// Only the shared batch is loaded at startup; scene batches are loaded by callers.
		LoadSceneSound(ID_SHARED);
		LoadVoiceOver(ID_SHARED);
	}
	
	void Update(){
		// Advances the voiceover chain by at most one step per frame. When no entry is in progress
		// it starts entry 0 as a chain call; otherwise it polls, and once isPlayingVoiceover
		// reports the entry done it drops it, so the next frame starts the next one. Removing the
		// last entry fires OnVOFinishCallback.
		if(voiceoverChain != null){
			if(voiceoverChain.Count > 0){
				if(isPlayingChain == false){
					isPlayingChain = true;
					PlayVoiceOver(voiceoverChain[0][0], voiceoverChain[0][1], float.Parse(voiceoverChain[0][2]), bool.Parse(voiceoverChain[0][3]), true);
				}else{
					if(!isPlayingVoiceover(voiceoverChain[0][0], voiceoverChain[0][1])){
						voiceoverChain.RemoveAt(0);
						isPlayingChain = false;
						if(voiceoverChain.Count <= 0){
							isVoiceoverPlaying = false;
							if (OnVOFinishCallback != null){
                            	OnVOFinishCallback();
							}
		   				}
					}
				}
			}
		}
	}

	public static bool isLoopingSound(string name){
		if (name != string.Empty) {
			return soundObject.FindChild(name).GetComponent<AudioSource>().loop;
		}else{
			return false;
		}
	}

	public static bool isPlayingSound(string name){
		if(!playSounds){
			return false;
		}
		if (name != string.Empty) {
			if(soundObject.FindChild(name).GetComponent<AudioSource>().loop == false){
				// A non-looping clip counts as playing while less than its length has passed since
				// the stored start. A 2 s clip started at time 10 gives true at 11.5 and false at
				// 12. The name must have a timePlaying entry.
				if(Time.time - timePlaying[name] >= soundObject.FindChild(name).GetComponent<AudioSource>().clip.length){
					return false;
				}else{
					return true;
				}
			}else{
				return soundObject.FindChild(name).GetComponent<AudioSource>().isPlaying;
			}
		}else{
			return false;
		}
	}
	
	public static float getVolume(string name){
		if (name != string.Empty) {
			return soundObject.FindChild(name).GetComponent<AudioSource>().volume;
		}else{
			return 0;
		}
	}

	public static void changeVolume(string name, float vol = 1f) {
		if(!playSounds){
			return;
		}
		soundObject.FindChild(name).GetComponent<AudioSource>().volume = vol;
	}
	
	public static void playRandomSound(string[] soundNames, bool oneshot = true, bool loop = true, float delay = 0f) {
		// Integer Range excludes the upper bound, so every index can be picked; the array must not
		// be empty.
		int soundNum = UnityEngine.Random.Range(0, soundNames.Length);
		PlaySound(soundNames[soundNum], oneshot, loop, delay);
	}
	
	public static AudioSource PlaySound(string name, bool oneshot = true, bool loop = true, float delay = 0f){
		if(!playSounds){
			return null;
		}

		// A missing source is logged and yields null, so callers using the return value must
		// handle null.
		if(!soundObject.FindChild(name)){
			print ("Cannot find sound: " + name);
			return null;
		}
		AudioSource myAudio = soundObject.FindChild(name).GetComponent<AudioSource>();
		if(oneshot){
			if(delay > 0){
				myAudio.PlayDelayed(delay);
				// Storing Time.time plus delay means the clip length in isPlayingSound is counted
				// from when playback actually starts. With delay 1 and a 2 s clip, it reads as
				// finished 3 s after the call.
				timePlaying[name] = Time.time + delay;
			}else{
				// The start time is recorded so isPlayingSound can time the one-shot.
				myAudio.PlayOneShot(myAudio.clip);
				timePlaying[name] = Time.time;
			}
		}else{
			// A non-oneshot sound starts only if it is not already playing, so repeated calls do
			// not restart it. The loop flag set here stays on the source.
			if(!isPlayingSound(name)){
				myAudio.loop = loop;
				myAudio.PlayDelayed(delay);
			}
		}
		return myAudio;
	}
	
	public static void StopSound(string name){
		if(!playSounds){
			return;
		}
		if (name != string.Empty) {
			soundObject.FindChild(name).GetComponent<AudioSource>().Stop();
		}
	}
	
	public static void muteSound(string name){
		soundObject.FindChild(name).GetComponent<AudioSource>().mute = true;
	}
	
	public static void unmuteSound(string name){
		soundObject.FindChild(name).GetComponent<AudioSource>().mute = false;
	}
	
	public static void musicMuteToggle(){
		// Flips the flag and applies it to every music source. Sources are reused, so the mute
		// carries across crossfades.
		if(musicMuted == false){
			musicMuted = true;
		}else{
			musicMuted = false;
		}
		foreach(string m in music){
			soundObject.FindChild(m).GetComponent<AudioSource>().mute = musicMuted;
		}
	}
	
	public IEnumerator xFadeMusic(string name, bool dontFadeIn = false, float volume = 1){
		// Asking for the track that is already current ends at once and leaves it playing.
		if(currentMusic == name){
			isFading = false;
			yield break;
		}
		
		if(currentMusic != string.Empty){
			// Lowers the old track one fadeSpeed step per frame, then sets exactly 0 and stops it.
			while(getVolume(currentMusic) > 0){
				changeVolume(currentMusic, getVolume(currentMusic) - fadeSpeed);
				yield return null;
			}
			changeVolume(currentMusic, 0);
			StopSound(currentMusic);
		}
		
		currentMusic = name;
		
		// With dontFadeIn the new name becomes current but is not started.
		if(!dontFadeIn){
			PlaySound(currentMusic, false, true, 0f);
			
			while(getVolume(currentMusic) < volume){
				changeVolume(currentMusic, getVolume(currentMusic) + fadeSpeed);
				yield return null;
			}
			changeVolume(currentMusic, volume);
		}
		
		isFading = false;
	}
	
	public IEnumerator lowerVolume(string name, float vol){
		// Acts on currentMusic; the name argument is not read. Volume steps down by fadeSpeed per
		// frame until it reaches vol, then is set to vol exactly.
		if(currentMusic != string.Empty){
			while(getVolume(currentMusic) > vol){
				changeVolume(currentMusic, getVolume(currentMusic) - fadeSpeed);
				yield return null;
			}
			changeVolume(currentMusic, vol);
		}
	}
	
	public IEnumerator raiseVolume(string name, float vol){
		if(currentMusic != string.Empty){
			// Same pattern as lowerVolume, stepping up to vol on currentMusic.
			while(getVolume(currentMusic) < vol){
				changeVolume(currentMusic, getVolume(currentMusic) + fadeSpeed);
				yield return null;
			}
			changeVolume(currentMusic, vol);
		}
	}	
	
	public static void PlayAmbient () {
		// Null entries are skipped.
		foreach (AudioSource u in ambientSounds) {
			if (u != null){
				u.Play ();
			}
		}
	}
	
	public static void StopAmbient (){
		foreach (AudioSource u in ambientSounds) {
			if (u != null){
				u.Stop ();
			}
		}
	}
	
	public static void LoadSceneSound(string gameID){
		// A batch already under SFX is not reloaded, so a repeat call does no loading, but the
		// load callback still fires.
		if(soundEffects.transform.Find(gameID) == null){
			GameObject sfxBatch = new GameObject(gameID);
			sfxBatch.transform.parent = soundEffects.transform;

			UnityEngine.Object[] loadedSFX = Resources.LoadAll("Sounds/SFX/" + gameID);
			foreach (var us in loadedSFX)
			{
				// sfx keeps bare clip names, while timePlaying and PlaySceneSound use the full
				// "SFX/gameID/name" path.
				sfx.Add(us.name);
				string k = "SFX/" + gameID + "/" + us.name;
				timePlaying.Add(k, 0);
				string sfxPath = "Sounds/SFX/" + gameID + "/" + us.name;
				GameObject goSound = new GameObject(us.name);
				goSound.transform.parent = sfxBatch.transform;
				goSound.AddComponent<AudioSource>();
				goSound.GetComponent<AudioSource>().playOnAwake = false;
				goSound.GetComponent<AudioSource>().clip = Resources.Load(sfxPath) as AudioClip;
			}
		}
		
		if(OnSFXLoadFinishCallback != null){
            OnSFXLoadFinishCallback();
		}
	}
	
	public static void UnloadSceneSound(string gameID){
		Transform sfxBatch = soundEffects.transform.FindChild (gameID);
		if (sfxBatch != null) {
			// Removing the timePlaying keys lets the batch be loaded again later without
			// Dictionary.Add rejecting duplicate keys.
			foreach (Transform g in sfxBatch) {
				sfx.Remove (g.name);
				string k = "SFX/" + gameID + "/" + g.name;
				timePlaying.Remove (k);
			}
			Destroy (sfxBatch.gameObject);
		}
		// Runs even when no batch was found.
		Resources.UnloadUnusedAssets ();
	}
	
	public static void PlaySceneSound(string name, string gameID, bool oneshot = true, bool loop = false, float delay = 0f){
		PlaySound("SFX/" + gameID + "/" + name, oneshot, loop, delay);
	}
	
	public static void LoadVoiceOver(string gameID){
		print (voiceover);
		if(voiceover.transform.Find(gameID) == null){
			GameObject voBatch = new GameObject(gameID);
			voBatch.transform.parent = voiceover.transform;

			UnityEngine.Object[] loadedVO = Resources.LoadAll("Sounds/VO/" + gameID);
			foreach (var ud in loadedVO)
			{
				vo.Add(ud.name);
				string k = "VO/" + gameID + "/" + ud.name;
				timePlaying.Add(k, 0);
				string voicePath = "Sounds/VO/" + gameID + "/" + ud.name;
				GameObject goSound = new GameObject(ud.name);
				goSound.transform.parent = voBatch.transform;
				goSound.AddComponent<AudioSource>();
				goSound.GetComponent<AudioSource>().playOnAwake = false;
				goSound.GetComponent<AudioSource>().clip = Resources.Load(voicePath) as AudioClip;
			}
		}
		
		if(OnVOLoadFinishCallback != null){
            OnVOLoadFinishCallback();
		}
	}
	
	public static void LoadVoiceOverSpecific(string gameID, string gameIDLoad, string specificName){
		// Loads one clip from the gameIDLoad folder into the existing gameID batch, so it is
		// addressed as "VO/gameID/name". Nothing happens if that batch is absent, and loading the
		// same name twice makes timePlaying.Add throw.
		if(voiceover.transform.Find(gameID) != null){
			GameObject voBatch = voiceover.transform.Find(gameID).gameObject;
			var ud = Resources.Load("Sounds/VO/" + gameIDLoad + "/" + specificName);
			vo.Add(ud.name);
			string k = "VO/" + gameID + "/" + ud.name;
			timePlaying.Add(k, 0);
			string voicePath = "Sounds/VO/" + gameIDLoad + "/" + ud.name;
			print ("Loading: " + voicePath);
			GameObject goSound = new GameObject(ud.name);
			goSound.transform.parent = voBatch.transform;
			goSound.AddComponent<AudioSource>();
			goSound.GetComponent<AudioSource>().playOnAwake = false;
			goSound.GetComponent<AudioSource>().clip = Resources.Load(voicePath) as AudioClip;
		}
	}
	
	public static void UnloadVoiceOver(string gameID){
		// Stops voiceover and drops any queued chain before the batch is destroyed.
		StopVoiceOver();
		Transform voBatch = voiceover.transform.FindChild(gameID);
		if (voBatch != null) {
			foreach (Transform g in voBatch) {
				vo.Remove(g.name);
				string k = "VO/" + gameID + "/" + g.name;
				timePlaying.Remove(k);
			}
			Destroy (voBatch.gameObject);
		}
		Resources.UnloadUnusedAssets ();
	}
	
	public static AudioSource PlayVoiceOver(string name, string gameID, float delay = 0f, bool dontOverride = false, bool isChain = false){
		// A direct call clears isVoiceoverPlaying; only chain calls from Update leave it set.
		if(!isChain){
			isVoiceoverPlaying = false;
		}
		// With dontOverride, a new line starts only if none is current or the current one has
		// finished by the timing check; otherwise the current line keeps playing and is returned.
		// Without dontOverride, the current line is always stopped and replaced.
		if(dontOverride){
			if(!isVoiceoverPlaying || isChain){
				if(currentVoiceOver == null){
					StopVoiceOver(true);
					currentVoiceOver = PlaySound("VO/" + gameID + "/" + name, true, false, delay);
				}else{
					if(!isPlayingVoiceover(name, gameID)){
						StopVoiceOver(true);
						currentVoiceOver = PlaySound("VO/" + gameID + "/" + name, true, false, delay);
					}
				}
			}
		}else{
			StopVoiceOver(true);
			currentVoiceOver = PlaySound("VO/" + gameID + "/" + name, true, false, delay);
		}
		return currentVoiceOver;
	}
	
	/// <summary>
	/// With the default false the queued chain is dropped. Passing true keeps it and sets
	/// isPlayingChain, which Update reads as an entry in progress.
	/// </summary>
	public static void StopVoiceOver(bool stopChain = false){
		if(currentVoiceOver != null){
			currentVoiceOver.Stop();
		}
		currentVoiceOver = null;

		isPlayingChain = stopChain;
		if(!isPlayingChain){
			voiceoverChain = null;
		}
	}

	public static bool isPlayingVoiceover(string name, string gameID){
        // Voiceover paths are relative to the VO root, so the lookup uses "gameID/name" without
        // the "VO/" prefix.
        if (!voiceover.transform.Find(gameID + "/" + name))
        {
            print("Cannot find vo: " + name);
            return false;
        }
        if (name != string.Empty)
        {
            if (voiceover.transform.FindChild(gameID + "/" + name).GetComponent<AudioSource>().loop == false)
            {
                // voiceoverGap is added, so a 2 s line counts as playing for 2.5 s. In a chain
                // this leaves about half a second between lines.
                if (Time.time - timePlaying["VO/" + gameID + "/" + name] >= voiceover.transform.FindChild(gameID + "/" + name).GetComponent<AudioSource>().clip.length + voiceoverGap)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return voiceover.transform.FindChild(gameID + "/" + name).GetComponent<AudioSource>().isPlaying;
            }
        }
        else
        {
            return false;
        }

	}
	
	public static void PlayVoiceOverRandom(string[] name, string gameID, float delay = 0f, bool dontOverride = false){
		PlayVoiceOver(name[UnityEngine.Random.Range(0, name.Length)], gameID, delay, dontOverride);
	}
	
	public static void PlayVoiceOverChain (string[] name, string gameID, float delay = 0f, bool dontOverride = false){
		// Replaces any existing chain. Because isPlayingChain is false, Update starts the first
		// entry on its next frame.
		isVoiceoverPlaying = true;
		isPlayingChain = false;
		voiceoverChain = new List<string[]>();
		for (int i = 0; i < name.Length; i++) {
			voiceoverChain.Add(new string[]{name[i], gameID, delay.ToString(), dontOverride.ToString()});
		}
	}

	public static void CleanVoiceOverCallbacks(){
		// Removes every delegate in the invocation list, leaving the callback null.
		if(OnVOFinishCallback != null){
			if(OnVOFinishCallback.GetInvocationList () != null){
				foreach(Delegate d in OnVOFinishCallback.GetInvocationList ()){
					OnVOFinishCallback -= (VOFinishCallback)d;
				}
			}
		}
	}
}
