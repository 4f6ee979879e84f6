/*
 * Slides a group of shapes in and out for the bus-or-train game. showShapes activates the group
 * and tweens it to the local origin, then adds the shape listeners and enables the machine's
 * screen button only for difficulty 3. hideShapes disables that button and tweens the group to
 * posHide; when the tween finishes, the group is deactivated and InitEndRound is called only if
 * isChangingVehicle was set. reset returns the group to posHide inactive and resets each shape.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainShapesLayout : MonoBehaviour
{
	public GameOnABusOrTrain gameOnABusOrTrain;
	public OnABusOrTrainData currentOnABusOrTrainData;
	
	public OnABusOrTrainShape[] shapesArray;
	
	public bool isChangingVehicle;
	
	public Vector3 posHide;

	// Use this for initialization
	void Start ()
	{
		// Found at Start, so calls made before Start rely on the Inspector value.
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
	}
	
	public void setShapesStartingPosition()
	{
		for (int i=0; i<shapesArray.Length; i++)
		{
			OnABusOrTrainShape currentShape = shapesArray[i];
			currentShape.setStartingPosition();
			currentShape.setAnswerShapesTapVO();
		}
	}
	
	public void reset()
	{
		isChangingVehicle = false;
			
		gameObject.SetActive(false);
		transform.localPosition = posHide;
		
		for (int i=0; i<shapesArray.Length; i++)
		{
			OnABusOrTrainShape currentShape = shapesArray[i];
			currentShape.reset();
		}
	}
	
	public void showShapes()
	{
		gameObject.SetActive(true);
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutCubic);
		
		parms.Prop("localPosition", new Vector3(0, 0, 0));
		parms.OnComplete(handleShapesShowing);
		HOTween.To(transform, 1, parms);
	}
	
	void handleShapesShowing(TweenEvent e)
	{		
		addShapeListeners();
		
		if (gameOnABusOrTrain.currentOnABusOrTrainData.DIFFICULTY == 3)
		{
			gameOnABusOrTrain.machine.enableScreenBtn();
		}
		else
		{
			gameOnABusOrTrain.machine.disableScreenBtn();
		}
	}	
	
	public void addShapeListeners()
	{
		for (int i=0; i<shapesArray.Length; i++)
		{
			OnABusOrTrainShape currentShape = shapesArray[i];
			currentShape.addListeners();
		}
	}
	
	public void removeShapeListeners()
	{
		for (int i=0; i<shapesArray.Length; i++)
		{
			OnABusOrTrainShape currentShape = shapesArray[i];
			currentShape.removeListeners();
		}
	}
	
	public void hideShapes()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInCubic);
		
		parms.Prop("localPosition", posHide);
		parms.OnComplete(handleShapesHidden);
		HOTween.To(transform, 1, parms);
		
		gameOnABusOrTrain.machine.disableScreenBtn();
	}
	
	void handleShapesHidden(TweenEvent e)
	{
		gameObject.SetActive(false);
		
		if (isChangingVehicle)
		{
			gameOnABusOrTrain.InitEndRound();
			// Cleared after the call so a later hide does not end another round.
			isChangingVehicle = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
