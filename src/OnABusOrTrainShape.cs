/*
 * A draggable shape in the bank that the child drops onto the machine. A press grabs it if no
 * other item is held, and Update moves it with the pointer until mouse button 0 is released. The
 * drop is judged by whether its trigger still overlaps the collider named Machine. Shapes with an
 * answerShape go to the machine's processShape; the others count as wrong, play a hint and tween
 * back home. setStartingPosition must run before reset or returnToStartingPosition, since both use
 * posStart.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainShape : MonoBehaviour {

	public enum helpVOType { none, size, shape };
	public enum shapeVOName { circle, oval, triangle, square, rectangle, trapezoid, rhombus, hexagon, parallelogram };

	private GameOnABusOrTrain gameOnABusOrTrain;
	public OnABusOrTrainData currentOnABusOrTrainData;
	private tk2dUIItem uiItem;
	private TapAudioBtn tapAudioBtn;

	public OnABusOrTrainMachineShapeAnswer answerShape;
	public OnABusOrTrainMachineShapeAnswer answerShapeExplore;

	public int spriteWidth;
	public int spriteHeight;

	public bool isFlipped;
	public shapeVOName shapeName;
	public helpVOType VOType;
	
	public Vector3 scaleStart = new Vector3(1, 1, 1);
	public Vector3 posStart;
	public OnABusOrTrainShapesLayout parentShapeLayout;

	public bool stuckToMouse = false;
	private Vector3 mousePosOffset;

	private OnABusOrTrainMachine machine;

	// Use this for initialization
	void Start () {
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
		tapAudioBtn = gameObject.AddComponent<TapAudioBtn>();
		// For example, shapeName hexagon gives the tap voice-over key bus_train_shape_hexagon.
		tapAudioBtn.VOString = "bus_train_shape_" + shapeName;
		scaleStart = transform.localScale;
	}

	public void setStartingPosition () {
		posStart = transform.localPosition;
	}

	public void setAnswerShapesTapVO () {
		if (answerShape != null) {
			answerShape.tapAudioBtn.VOString = "bus_train_shape_" + shapeName;
		}
	}

	public void reset () {
		// Restores parent and position but not scale, so a shape shrunk in the machine keeps that
		// scale.
		transform.parent = parentShapeLayout.transform;
		transform.localPosition = posStart;
		gameObject.SetActive(true);
	}

	public void returnToStartingPosition () {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		parms.Prop("localPosition", posStart);
		parms.Prop("localScale", scaleStart);
		HOTween.To(transform, 0.25f, parms);
	}

	public void addListeners () {
		// Inactive shapes get no listener; removeListeners relies on the uiItem cached here.
		if (gameObject.activeInHierarchy) {
			uiItem = GetComponent<tk2dUIItem>();
			uiItem.OnDownUIItem += handleMouseDown;
		}
	}

	public void removeListeners () {
		uiItem.OnDownUIItem -= handleMouseDown;
	}

	public void handleMouseDown (tk2dUIItem obj) {
		// Only one item can be held at a time through the game's currentlyGrabbedItem; a second
		// press is ignored.
		if (gameOnABusOrTrain.currentlyGrabbedItem == null) {
			gameOnABusOrTrain.currentlyGrabbedItem = this;
		} else {
			return;
		}
		Vector3 shapePos = transform.localPosition;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(obj.Touch.position);
		// The offset keeps the grab point under the pointer instead of snapping the shape's centre
		// to it.
		mousePosOffset = new Vector3(shapePos.x - mousePos.x, shapePos.y - mousePos.y, -2);
		stuckToMouse = true;
SoundManager.PlaySceneSound( "sticker_pull_from_bank", "Shared", true, false, 0);
	}

	void OnTriggerStay2D (Collider2D collider) {
		// The machine reference holds only while the shape overlaps the Machine collider, so
		// checkTouchingMachine sees where the drop happened.
		if (collider.name == "Machine") {
			machine = collider.gameObject.GetComponent<OnABusOrTrainMachine>();
		}
	}

	void OnTriggerExit2D (Collider2D collider) {
		if (collider.name == "Machine") {
			machine = null;
		}
	}

	private void checkTouchingMachine () {
		if (machine != null) {
			// Stop VO needler
			gameOnABusOrTrain.ignoreIntroStartVO = true;
			// Check if matching shape
			if (answerShape != null) {
				gameOnABusOrTrain.playShapeVO(shapeName.ToString());
				gameOnABusOrTrain.machine.processShape(this);
			} else {
				gameOnABusOrTrain.userAnsweredWrong = true;
				if (VOType.ToString() == "size") {
					SoundManager.PlayVoiceOver( "bus_train_429_" + PMGameData.CURRENT_LANGAUGE, gameOnABusOrTrain.GetCurrentSoundManagerID(), 0, false, false);
				}
				if (VOType.ToString() == "shape") {
					SoundManager.PlayVoiceOver( "bus_train_428_" + PMGameData.CURRENT_LANGAUGE, gameOnABusOrTrain.GetCurrentSoundManagerID(), 0, false, false);
				}
				returnToStartingPosition();
			}
		} else {
			returnToStartingPosition();
		}
	}

	// Update is called once per frame
	void Update () {
		if (stuckToMouse) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(uiItem.Touch.position);
			transform.localPosition = new Vector3(mousePos.x + mousePosOffset.x, mousePos.y + mousePosOffset.y, transform.localPosition.z);
			// Release is read from mouse button 0 each frame; the grab is cleared before the drop
			// is checked.
			if (Input.GetMouseButtonUp(0)) {
				stuckToMouse = false;
				gameOnABusOrTrain.currentlyGrabbedItem = null;
				checkTouchingMachine();
			}

		}
	}
}
