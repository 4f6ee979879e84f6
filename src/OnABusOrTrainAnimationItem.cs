/*
 * Drives one vehicle's animation through FateAnimator. runAnimation plays Enter, and when Enter
 * completes, a 0.1 s delay calls back into GameOnABusOrTrain for the round-end voice-over and then
 * loops Idle. moveToHidePos plays Exit and then closes the machine door, while named animation
 * triggers play vehicle sounds.
 */
using UnityEngine;

public class OnABusOrTrainAnimationItem : MonoBehaviour 

{
	public GameOnABusOrTrain gameOnABusOrTrain;
	public FateAnimator fateAnimator;
	
	public OnABusOrTrainAnimationItem()

	{
	}
	
	private void Start()

	{
		// Found at Start because instances are created at runtime from a Resources prefab by
		// OnABusOrTrainAnimationLayouts.
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
	}
	
	public void runAnimation()

	{
		moveToShowPos();
	}
	
	public void moveToShowPos()
	
	{
		fateAnimator.AnimationEventTriggered += HandleAnimationTrigger;
		fateAnimator.AnimationCompleted += HandleShowAnimationComplete;
		fateAnimator.Play("Enter", FateLoopType.Once);
	}
	
	public void HandleShowAnimationComplete(FateAnimator animator, FateSequenceData sequence)

	{
		// Unsubscribes itself so that later completions, such as Exit's, do not repeat the show
		// callback.
		fateAnimator.AnimationCompleted -= HandleShowAnimationComplete;
		
		Invoke("delayedOnComplete", 0.1f);
	}
	
	private void delayedOnComplete()
	
	{
		gameOnABusOrTrain.handleAnimationShowing();
		
		fateAnimator.Play("Idle", FateLoopType.Loop);
	}
	
	public void moveToHidePos()
	
	{
		fateAnimator.AnimationCompleted += HandleHideAnimationComplete;
		fateAnimator.Play("Exit", FateLoopType.Once);
	}
	
	public void HandleHideAnimationComplete(FateAnimator animator, FateSequenceData sequence)

	{
		gameOnABusOrTrain.machine.door.closeDoor();
	}
	
	private void HandleAnimationTrigger(FateAnimator animator, FateSequenceData sequence, FateTriggerData trigger)

	{
		// SFX
		if (trigger.name == "SFX")
		
		{
			// The sound name is the vehicle id itself, for example "train".
			string SFXName = gameOnABusOrTrain.currentOnABusOrTrainData.VEHICLE;
			SoundManager.PlaySceneSound(SFXName, "OnABusOrTrain", true, false, 0f);
		}
		
		if (trigger.name == "SFX_Armature")
		
		{
			SoundManager.PlaySceneSound("rocket_armature", "OnABusOrTrain", true, false, 0f);
		}
		
		if (trigger.name == "SFX_Idle")
		
		{
			SoundManager.PlaySceneSound("car_idle", "OnABusOrTrain", true, false, 0f);
		}
	}
	
	private void Update()

	{
	}
}
