/*
 * One garden plot. initDirt picks a random dirt sprite, adds a flower under flowerContainer and
 * decides whether that flower starts preset or blank. Planting is a chain of tweens.
 * moveSeedToPlantingPosition raises the seed to seedShowPos, its completion handler drops it to
 * seedHidePos, and the next handler destroys the seed and calls showFlower. showFlower grows the
 * flower and, when done, sets flowerHasGrown and notifies GameInTheGarden. initDirt reads
 * currentGardenData unless isExample is set, so that field must be assigned first.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenDirt : MonoBehaviour {
	private GameInTheGarden gameInTheGarden;
	
	public GardenData currentGardenData;

	public tk2dSprite dirt;

	public GameObject flowerContainer;

	public GardenFlower gardenFlower;
	public GardenSeed gardenSeed;

	public Vector3 seedShowPos = new Vector3(0f, 180f, 1f);
	public Vector3 seedHidePos = new Vector3(0f, -60f, 1f);
	private int zPosTop = 5;
	private int zPosCenter;
	private int zPosBottom;

	public int freeplaySoundID = 0;

	private string[] dirtSpriteNamesArray = new string[] { "garden_dirt_back_01", "garden_dirt_back_02", "garden_dirt_back_03", "garden_dirt_back_04", "garden_dirt_back_05", "garden_dirt_back_06", "garden_dirt_front_01", "garden_dirt_front_02", "garden_dirt_front_03", "garden_dirt_front_04", "garden_dirt_front_05", "garden_dirt_front_06" };

	public bool isTop;
	public bool isCenter;
	public bool isBottom;
	public int indexNum;

	public bool isExample;
	public bool flowerIsSet;
	public int flowerID;
	public string flowerColor;

	public bool flowerHasGrown;
	public bool processingSeed;
		
	// Use this for initialization
	void Start () {
		
	}
	
	public void initDirt() {
		gameInTheGarden = FindObjectOfType(typeof(GameInTheGarden)) as GameInTheGarden;
		
		int totalSpriteTypes = dirtSpriteNamesArray.Length;
		// Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
		// Length-1 over all twelve names.
		string tempDirtName = dirtSpriteNamesArray[UnityEngine.Random.Range(0, totalSpriteTypes)];
		dirt.SetSprite(tempDirtName);
		
		GardenFlower tempFlower = Instantiate(gardenFlower) as GardenFlower;
		tempFlower.transform.parent = flowerContainer.transform;
		tempFlower.transform.localScale = new Vector3(1f, 1f, 1f);
			
		// Example plots keep their preset flower and start with processingSeed true. Non-example
		// plots start with processingSeed false. When the user builds the answer, the flower
		// starts as id 0 with color "none", which GardenFlower shrinks to 0.01 scale. flowerIsSet
		// stays false until GardenDirtContainer.setDirtFlowerAnswers fills the plot.
		if(isExample) {
			tempFlower.initFlower(flowerID, flowerColor);
			flowerIsSet = true;
			processingSeed = true;
		} else {
			if(!currentGardenData.USER_CREATES_ANSWER) {
				tempFlower.initFlower(flowerID, flowerColor);
				flowerIsSet = true;
				processingSeed = false;
			} else {
				flowerID = 0;
				flowerColor = "none";
				tempFlower.initFlower(flowerID, flowerColor);
				flowerIsSet = false;
				processingSeed = false;
			}
		}
	}
	
	private void playGrowSound() {
		SoundManager.PlaySceneSound("in_the_garden_grow", "InTheGarden");
	}
	
	public void showFlower(float delayTime = 0) {
		// The sound uses the same delay as the tween below, so it starts when the flower starts
		// rising.
		Invoke("playGrowSound", delayTime);
		
		// This finds the flower that initDirt instantiated under flowerContainer.
		GardenFlower tempFlower = GetComponentInChildren<GardenFlower>();

		float tweenTime = 0.6f;
		EaseType tweenType = EaseType.EaseOutBack;

		TweenParms tweenParms = new TweenParms();
		tweenParms.AutoKill(true);
		tweenParms.Ease(tweenType);
		tweenParms.Prop("localPosition", tempFlower.flowerShowPos);
		tweenParms.Delay(delayTime);
		// flowerHasGrown is set only when this tween finishes.
		// GardenDirtContainer.findNextAvailableAnswer uses it to skip the plot.
		tweenParms.OnComplete(new TweenDelegate.TweenCallbackWParms(handleFlowerGrowTweenComplete));
				
		HOTween.To(tempFlower.transform, tweenTime, tweenParms);

	}

	private void handleFlowerGrowTweenComplete(TweenEvent e) {
		flowerHasGrown = true;
		gameInTheGarden.handleFlowerGrown();
	}

	public void printData() {
		print("isExample: " + isExample);
		print("flowerID: " + flowerID);
		print("flowerColor: " + flowerColor);
	}

	public void moveSeedToPlantingPosition(GardenSeed seed) {
		// The flag is raised before any tween starts, so it is already true while the seed is in
		// flight.
		processingSeed = true;

		// Reparenting makes seedShowPos and seedHidePos relative to this plot. The z of -12 holds
		// only until the tween moves the seed toward seedShowPos, whose z is 1.
		seed.transform.parent = flowerContainer.transform;
		seed.transform.localPosition = new Vector3(seed.transform.localPosition.x, seed.transform.localPosition.y, -12);

		float tweenTime = 0.6f;
		EaseType tweenType = EaseType.EaseOutBack;
		
		TweenParms tweenParms = new TweenParms();
		tweenParms.AutoKill(true);
		tweenParms.Ease(tweenType);
		tweenParms.Prop("localPosition", seedShowPos);
		tweenParms.Prop("localScale", new Vector3(1f, 1f, 1f));
		// The seed is passed as a tween parameter, and each completion handler reads it back from
		// e.parms[0].
		tweenParms.OnComplete(new TweenDelegate.TweenCallbackWParms(handleMovedSeedToPlantingPosition), seed);
		
		HOTween.To(seed.transform, tweenTime, tweenParms);		
	}

	private void PlayTapSound() {
		SoundManager.PlaySceneSound("sticker_pull_from_bank", "Shared", true);
	}

	private void handleMovedSeedToPlantingPosition (TweenEvent e) {
		// The tap sound fires 0.25s into the 0.6s drop tween.
		Invoke("PlayTapSound", 0.25f);

		GardenSeed seed = e.parms[0] as GardenSeed;

		float tweenTime = 0.6f;
		EaseType tweenType = EaseType.EaseOutBack;

		TweenParms tweenParms = new TweenParms();
		tweenParms.AutoKill(true);
		tweenParms.Ease(tweenType);
		tweenParms.Prop("localPosition", seedHidePos);
		tweenParms.OnComplete(new TweenDelegate.TweenCallbackWParms(handlePlantSeedTweenComplete), seed);

		HOTween.To(seed.transform, tweenTime, tweenParms);	
	}

	/// <summary>
	/// The seed is destroyed before showFlower runs, and the flower grows with no delay.
	/// </summary>
	private void handlePlantSeedTweenComplete(TweenEvent e) {
		GardenSeed seed = e.parms[0] as GardenSeed;
		Destroy(seed.gameObject);

		showFlower();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
