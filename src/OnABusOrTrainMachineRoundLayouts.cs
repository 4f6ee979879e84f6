/*
 * Picks which vehicle's outline layout the machine shows this round. Start collects the twelve
 * layouts into layoutsArray, and reset clears all of them. initNewRound maps the round's VEHICLE
 * string to one layout, resets it, passes it the round data and starts it.
 * currentOnABusOrTrainData must be set before initNewRound, as the machine does.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachineRoundLayouts : MonoBehaviour {

	public GameOnABusOrTrain gameOnABusOrTrain;
	public OnABusOrTrainData currentOnABusOrTrainData;
	public OnABusOrTrainMachineShapesLayout currentLayout;
	public OnABusOrTrainMachineShapesLayout layoutBicycle;
	public OnABusOrTrainMachineShapesLayout layoutBulldozer;
	public OnABusOrTrainMachineShapesLayout layoutDumpTruck;
	public OnABusOrTrainMachineShapesLayout layoutFireEngine;
	public OnABusOrTrainMachineShapesLayout layoutHelicopter;
	public OnABusOrTrainMachineShapesLayout layoutPoliceCar;
	public OnABusOrTrainMachineShapesLayout layoutRaceCar;
	public OnABusOrTrainMachineShapesLayout layoutRocket;
	public OnABusOrTrainMachineShapesLayout layoutSailboat;
	public OnABusOrTrainMachineShapesLayout layoutSchoolBus;
	public OnABusOrTrainMachineShapesLayout layoutSubmarine;
	public OnABusOrTrainMachineShapesLayout layoutTrain;
	public OnABusOrTrainMachineShapesLayout[] layoutsArray;

	// Use this for initialization
	void Start () {
		gameOnABusOrTrain = FindObjectOfType(typeof(GameOnABusOrTrain)) as GameOnABusOrTrain;
		// The array is filled here, so reset relies on Start having already run.
		layoutsArray = new OnABusOrTrainMachineShapesLayout[] {
			layoutBicycle,
			layoutBulldozer,
			layoutDumpTruck,
			layoutFireEngine,
			layoutHelicopter,
			layoutPoliceCar,
			layoutRaceCar,
			layoutRocket,
			layoutSailboat,
			layoutSchoolBus,
			layoutSubmarine,
			layoutTrain
		};
	}

	public void reset () {
		for ( int i = 0; i < layoutsArray.Length; ++i) {
			OnABusOrTrainMachineShapesLayout layout = layoutsArray [i];
			layout.reset();
		}
	}

	// Select the right layout and hand it data
	public void initNewRound () {

		// Matching is exact and case-sensitive; for example, race_car selects layoutRaceCar. A
		// value that matches no case leaves currentLayout unchanged.
		switch (currentOnABusOrTrainData.VEHICLE) {
			case "bicycle" :
				currentLayout = layoutBicycle;
				break;
			case "sailboat" :
				currentLayout = layoutSailboat;
				break;
			case "race_car" :
				currentLayout = layoutRaceCar;
				break;
			case "train" :
				currentLayout = layoutTrain;
				break;
			case "school_bus" :
				currentLayout = layoutSchoolBus;
				break;
			case "helicopter" :
				currentLayout = layoutHelicopter;
				break;
			case "rocket" :
				currentLayout = layoutRocket;
				break;
			case "dump_truck" :
				currentLayout = layoutDumpTruck;
				break;
			case "submarine" :
				currentLayout = layoutSubmarine;
				break;
			case "police_car" :
				currentLayout = layoutPoliceCar;
				break;
			case "fire_engine" :
				currentLayout = layoutFireEngine;
				break;
			case "bulldozer" :
				currentLayout = layoutBulldozer;
				break;
		}

		// Resetting first hides the layout and clears outlines lit in an earlier round;
		// initNewRound then shows only the parts for this round's difficulty.
		currentLayout.reset();

		currentLayout.currentOnABusOrTrainData = currentOnABusOrTrainData;
		currentLayout.initNewRound();
	}

	// Update is called once per frame
	void Update () {

	}
}
