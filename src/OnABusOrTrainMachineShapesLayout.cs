/*
 * Shows the machine outlines for one vehicle and reports when they are all filled. Difficulty 1
 * and 2 use shapeAnswersArray; difficulty 3 uses shapeAnswersExploreArray plus the frames. reset
 * hides everything and comes before initNewRound, which turns on only the set for the round's
 * difficulty.
 */
using UnityEngine;
using Holoville.HOTween;

public class OnABusOrTrainMachineShapesLayout : MonoBehaviour {

	public OnABusOrTrainData currentOnABusOrTrainData;

	public OnABusOrTrainMachineShapeAnswer[] shapeAnswersArray;
	public OnABusOrTrainMachineShapeAnswer[] shapeAnswersExploreArray;

	public tk2dSprite frame1;
	public tk2dSprite frame2;

	// Use this for initialization
	void Start () {

	}

	public void reset () {
		gameObject.SetActive(false);
		frame1.gameObject.SetActive(false);
		// frame2 is optional; a layout may have only frame1.
		if (frame2 != null) {
			frame2.gameObject.SetActive(false);
		}

		// First reset the regular answer shapes
		for ( int i = 0; i < shapeAnswersArray.Length; ++i) {
			OnABusOrTrainMachineShapeAnswer shape = shapeAnswersArray [i];
			shape.reset();
		}

		// And the extra shapes for the "explore" round
		for ( int i = 0; i < shapeAnswersExploreArray.Length; ++i) {
			OnABusOrTrainMachineShapeAnswer shape = shapeAnswersExploreArray [i];
			shape.reset();
		}
	}

	public void initNewRound () {
		gameObject.SetActive(true);

		if (currentOnABusOrTrainData.DIFFICULTY == 1 || currentOnABusOrTrainData.DIFFICULTY == 2) {
			for ( int i = 0; i < shapeAnswersArray.Length; ++i) {
				OnABusOrTrainMachineShapeAnswer shape = shapeAnswersArray [i];
				shape.gameObject.SetActive(true);
			}
		}

		if (currentOnABusOrTrainData.DIFFICULTY == 3) {
			frame1.gameObject.SetActive(true);
			if (frame2 != null) {
				frame2.gameObject.SetActive(true);
			}
			for ( int i = 0; i < shapeAnswersExploreArray.Length; ++i) {
				OnABusOrTrainMachineShapeAnswer shape = shapeAnswersExploreArray [i];
				shape.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Returns true when every outline in the difficulty's set has been activated. With an empty
	/// set, or a difficulty other than 1, 2 or 3, nothing is checked and it returns true.
	/// </summary>
	public bool checkShapesComplete () {
		bool hasAllAnswerShapes = true;
		if (currentOnABusOrTrainData.DIFFICULTY == 1 || currentOnABusOrTrainData.DIFFICULTY == 2) {
			for ( int i = 0; i < shapeAnswersArray.Length; ++i) {
				OnABusOrTrainMachineShapeAnswer shape = shapeAnswersArray [i];
				if (!shape.hasBeenActivated) {
					hasAllAnswerShapes = false;
				}
			}
		}

		if (currentOnABusOrTrainData.DIFFICULTY == 3) {
			for ( int i = 0; i < shapeAnswersExploreArray.Length; ++i) {
				OnABusOrTrainMachineShapeAnswer shape = shapeAnswersExploreArray [i];
				if (!shape.hasBeenActivated) {
					hasAllAnswerShapes = false;
				}
			}
		}

		return hasAllAnswerShapes;
	}

	// Update is called once per frame
	void Update () {

	}
}
