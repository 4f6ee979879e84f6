/*
 * Runs the machine that turns dropped shapes into a finished vehicle. A dropped shape goes through
 * processShape and a chain of HOTween callbacks: it lifts above the machine, shrinks if too wide,
 * slides in, and then lights its answer outline. Each outline's tween end calls
 * checkAllAnswerShapesComplete, which starts the green button blinking and a repeating voice
 * prompt. Pressing the blinking button runs the gears for four seconds and then opens the door,
 * whose tween end calls handleDoorIsOpen to play the vehicle animation. currentOnABusOrTrainData
 * must be set before initNewRound, which copies it into both layout holders.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachine : MonoBehaviour {

	public GameOnABusOrTrain gameOnABusOrTrain;
	public OnABusOrTrainData currentOnABusOrTrainData;

	public OnABusOrTrainMachineGear gearBig;
	public OnABusOrTrainMachineGear gearMedium;
	public OnABusOrTrainMachineGear gearSmall;

	public GameObject shapeContainer;

	public OnABusOrTrainMachineRoundLayouts roundLayouts;
	public OnABusOrTrainAnimationLayouts animationLayouts;

	public OnABusOrTrainMachineDoor door;

	public OnABusOrTrainMachineBtn machineBtn;

	public tk2dUIItem screenBtn;

	public Arrow arrow;

	/// <summary>
	/// Width and height limits, in sprite units, that a shape must fit before it drops into the
	/// machine.
	/// </summary>
	private int shapeMaxWidth = 410;
	private int shapeMaxHeight = 390;
	/// <summary>
	/// Local positions inside shapeContainer: the hover point above the machine and the drop point
	/// inside it.
	/// </summary>
	private Vector3 posAboveMachine = new Vector3(-12, 200, -4);
	private Vector3 posInMachine = new Vector3(-12, -412, 0);

	/// <summary>
	/// Keeps the immediate green-button prompt from playing again each time the shapes complete;
	/// reset does not clear it.
	/// </summary>
	private bool hasPlayedGreenBtnVO = false;
	/// <summary>
	/// Seconds left until the green-button prompt replays; Update counts it down only while
	/// runGreenBtnTimer is true.
	/// </summary>
	public float greenBtnTimer = 10;
	public bool runGreenBtnTimer = false;

	// Use this for initialization
	void Start () {
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
		arrow = FindObjectOfType(typeof(Arrow)) as Arrow;
		// The arrow starts hidden; initNewRound shows it and moving a shape hides it.
		arrow.GetComponent<Renderer>().enabled = false;
	}

	public void reset () {
		// Removing the button handler here keeps a later initNewRound from subscribing it a second
		// time.
		removeListeners();
		machineBtn.stopBlinking();
		roundLayouts.reset();
		animationLayouts.reset();

	}

	public void initNewRound () {
		// The screen button is off at round start and stays off until enableScreenBtn is called.
		disableScreenBtn();
		roundLayouts.currentOnABusOrTrainData = currentOnABusOrTrainData;
		roundLayouts.initNewRound();
		animationLayouts.currentOnABusOrTrainData = currentOnABusOrTrainData;
		animationLayouts.initNewRound();
		addListeners();
		arrow.Show();
	}

	public void enableScreenBtn () {
		// Each call adds one more subscription, so two calls without disableScreenBtn make one
		// click fire the handler twice; removing a handler that is not subscribed is a no-op.
		screenBtn.OnClickUIItem += HandleOnClickUIItem;
	}

	public void disableScreenBtn () {
		screenBtn.OnClickUIItem -= HandleOnClickUIItem;
	}

	void HandleOnClickUIItem (tk2dUIItem obj) {
		// A screen click flags the shape layout as changing vehicle and hides its shapes.
		gameOnABusOrTrain.shapeRoundLayouts.currentLayout.isChangingVehicle = true;
		gameOnABusOrTrain.shapeRoundLayouts.currentLayout.hideShapes();
	}

	public void addListeners () {
		tk2dUIItem machineBtnUiItem = machineBtn.GetComponent<tk2dUIItem>();
		machineBtnUiItem.OnDownUIItem += HandleOnDownUIItem;
	}

	public void removeListeners () {
		tk2dUIItem machineBtnUiItem = machineBtn.GetComponent<tk2dUIItem>();
		machineBtnUiItem.OnDownUIItem -= HandleOnDownUIItem;
	}

	void HandleOnDownUIItem (tk2dUIItem obj)
	{
		// Presses count only while the button blinks, which checkAllAnswerShapesComplete starts
		// once every outline is lit; stopping the blink afterwards keeps a second press from
		// building again.
		if (machineBtn.isBlinking) {
SoundManager.PlaySceneSound( "click", "Shared", true, false, 0);
			// Drag listeners come off the shapes first, so no shape can be dragged during the
			// build.
			gameOnABusOrTrain.shapeRoundLayouts.currentLayout.removeShapeListeners();
			buildItem();
			machineBtn.stopBlinking();
		}
	}

	public void processShape (OnABusOrTrainShape shape) {
		disableScreenBtn();
		// Reparenting puts the shape in the machine's space, so the local positions below apply to
		// it.
		shape.transform.parent = shapeContainer.transform;
		moveShapeAboveMachine(shape);
	}

	private void moveShapeAboveMachine (OnABusOrTrainShape shape) {
		float scaleOffset = 0;
		// Tall shapes are lifted by half their extra height. For example, a spriteHeight of 450
		// gives (450 - 390) / 2 = 30 in integer math, so the hover y moves from 200 to 230.
		if (shape.spriteHeight > shapeMaxHeight) {
			scaleOffset = (shape.spriteHeight - shapeMaxHeight) / 2;
		}
		Vector3 pos = new Vector3(posAboveMachine.x, posAboveMachine.y + scaleOffset, posAboveMachine.z);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", pos);
		// The shape rides along as the callback parameter, so the next step reads it back from
		// e.parms[0].
		parms.OnComplete(scaleShapeToFit, shape);
		HOTween.To(shape.transform, 0.5f, parms);

		arrow.Hide();
	}

	private void scaleShapeToFit (TweenEvent e) {

		OnABusOrTrainShape shape = e.parms[0] as OnABusOrTrainShape;

		float shapeWidth = shape.spriteWidth;
		// Float ratio of allowed width to shape width. A 500-wide shape gives 410 / 500 = 0.82 and
		// is scaled down, while any width up to 410 gives 1 or more and skips scaling.
		float ratio = shapeMaxWidth / shapeWidth;

		if (ratio < 1) {
			TweenParms parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutBack);
			parms.Prop("localScale", new Vector3(ratio, ratio, 1));
			parms.OnComplete(handleShapeScaled, shape);
			HOTween.To(shape.transform, 0.5f, parms);
		} else {
			moveShapeIntonMachine(shape);

		}
	}

	private void handleShapeScaled (TweenEvent e) {
		OnABusOrTrainShape shape = e.parms[0] as OnABusOrTrainShape;

		moveShapeIntonMachine(shape);
	}

	private void moveShapeIntonMachine (OnABusOrTrainShape shape) {
		// Snaps z from the hover depth of -4 to 0, matching posInMachine, so the slide changes
		// only x and y.
		shape.transform.localPosition = new Vector3(shape.transform.localPosition.x, shape.transform.localPosition.y, 0);

		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", posInMachine);
		parms.OnComplete(handleShapeLoadedIntoMachine, shape);
		HOTween.To(shape.transform, 1.0f, parms);
	}

	private void handleShapeLoadedIntoMachine (TweenEvent e) {
SoundManager.PlaySceneSound( "drop_item_in_machine" , gameOnABusOrTrain.GetCurrentSoundManagerID(), true, false, 0);
		OnABusOrTrainShape shape = e.parms[0] as OnABusOrTrainShape;
		// The shape itself is hidden and its outline on the machine lights up instead: the regular
		// outline for difficulty 1 or 2, and the explore outline for 3.
		shape.gameObject.SetActive(false);

		if (currentOnABusOrTrainData.DIFFICULTY == 1 || currentOnABusOrTrainData.DIFFICULTY == 2) {
			shape.answerShape.activateAnswerShape();
		}

		if (currentOnABusOrTrainData.DIFFICULTY == 3) {
			shape.answerShapeExplore.activateAnswerShape();
		}
	}

	public void checkAllAnswerShapesComplete () {
		bool shapesComplete = roundLayouts.currentLayout.checkShapesComplete();
		if (shapesComplete) {
			// Once all outlines are lit, the game's inactivity timer stops and the green-button
			// prompt takes over.
			gameOnABusOrTrain.runInactiveTimer = false;
			if (!hasPlayedGreenBtnVO) {
				playGreenBtnVO();
				hasPlayedGreenBtnVO = true;
			}
			// This is set after the first prompt's value of 15, so the first replay comes 10
			// seconds later and each later replay waits 15.
			greenBtnTimer = 10;
			runGreenBtnTimer = true;
			machineBtn.startBlinking();
		}
	}

	private void playGreenBtnVO () {
		SoundManager.PlayVoiceOver( "green_button_" + PMGameData.CURRENT_LANGAUGE, gameOnABusOrTrain.GetCurrentSoundManagerID(), 0, false, false);
greenBtnTimer = 15;
	}

	public void buildItem () {
		// Stops the prompt timer and blocks tap voice-overs while the machine builds.
		runGreenBtnTimer = false;
		PMGameData.CAN_PLAY_TAP_VO = false;
		SoundManager.PlaySceneSound( "machine_plus_door" , gameOnABusOrTrain.GetCurrentSoundManagerID() , true , false , 0);
		gameOnABusOrTrain.shapeRoundLayouts.currentLayout.hideShapes();
		updateGears(true);
		// The gears spin for four seconds before stopGearsAndOpenDoor runs; the string must match
		// that method's name.
		Invoke("stopGearsAndOpenDoor",4.0f);
	}

	private void stopGearsAndOpenDoor () {
		updateGears(false);
		door.openDoor();
	}

	public void handleDoorIsOpen () {
		// Called by the door once its opening tween ends.
		animationLayouts.currentAnim.runAnimation();
	}

	public void updateGears (bool runGears) {
		gearBig.isRunning = runGears;
		gearMedium.isRunning = runGears;
		gearSmall.isRunning = runGears;
	}

	void Update ()
	{
		if (runGreenBtnTimer) {
			// Counts down by frame time; at zero it replays the prompt and restarts at 15 seconds,
			// repeating until buildItem clears runGreenBtnTimer.
			if (greenBtnTimer <= 0) {
				greenBtnTimer = 15;
				playGreenBtnVO();
			} else {
				greenBtnTimer -= Time.deltaTime;
			}
		}


	}
}
