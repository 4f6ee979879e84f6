/*
 * Picks which vehicle's bank of draggable shapes appears this round. Start gathers the twelve
 * layouts into shapeLayoutsArray, and setShapesStartingPosition and reset pass down to every
 * layout. initNewRound maps the round's VEHICLE string to one layout, resets it, gives it the
 * round data and shows its shapes. The machine reaches currentLayout here to hide shapes and
 * remove their drag listeners.
 */
using UnityEngine;

public class OnABusOrTrainShapeRoundLayouts : MonoBehaviour {

	public OnABusOrTrainData currentOnABusOrTrainData;
	public OnABusOrTrainShapesLayout currentLayout;
	public OnABusOrTrainShapesLayout layoutBicycle;
	public OnABusOrTrainShapesLayout layoutBulldozer;
	public OnABusOrTrainShapesLayout layoutDumpTruck;
	public OnABusOrTrainShapesLayout layoutFireEngine;
	public OnABusOrTrainShapesLayout layoutHelicopter;
	public OnABusOrTrainShapesLayout layoutPoliceCar;
	public OnABusOrTrainShapesLayout layoutRaceCar;
	public OnABusOrTrainShapesLayout layoutRocket;
	public OnABusOrTrainShapesLayout layoutSailboat;
	public OnABusOrTrainShapesLayout layoutSchoolBus;
	public OnABusOrTrainShapesLayout layoutSubmarine;
	public OnABusOrTrainShapesLayout layoutTrain;
	public OnABusOrTrainShapesLayout[] shapeLayoutsArray;

	// Use this for initialization
	void Start () {
		// The array is built here, so the loops below depend on Start having run first.
		shapeLayoutsArray = new OnABusOrTrainShapesLayout[] {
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

	// Sets all shapes starting positions
	public void setShapesStartingPosition () {
		for ( int i = 0; i < shapeLayoutsArray.Length; ++i) {
			OnABusOrTrainShapesLayout layout = shapeLayoutsArray [i];
			layout.setShapesStartingPosition();
		}
	}

	public void reset () {
		for ( int i = 0; i < shapeLayoutsArray.Length; ++i) {
			OnABusOrTrainShapesLayout layout = shapeLayoutsArray [i];
			layout.reset();
		}
	}

	// Select the right layout and hand it data
	public void initNewRound () {

		// This is the same exact, case-sensitive mapping as the machine's layout holder; both
		// switches must name the same vehicles so the bank and the outlines match. A value that
		// matches no case leaves currentLayout unchanged.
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

		// The chosen layout is reset before use so one reused from an earlier round starts clean.
		currentLayout.reset();

		currentLayout.currentOnABusOrTrainData = currentOnABusOrTrainData;
		currentLayout.showShapes();
	}

	// Update is called once per frame
	void Update () {

	}
}
