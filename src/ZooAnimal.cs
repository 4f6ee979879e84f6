/*
 * Drives one animal in a container: it counts the food given, shows one numbered food layer per
 * item, and in explore rounds ends the round when tapped. OnEnable resets it each time
 * ZooAnimalContainers activates it. initAnimal then applies the round data and the easy-round
 * bubble, and GameAtTheZoo calls showAnotherFood and sets hasItem.
 */
using UnityEngine;

public class ZooAnimal : MonoBehaviour
{
	// PUBLIC
	public GameAtTheZoo gameAtTheZoo;
	public ZooData currentZooData;
	public FateAnimator fateAnimator;
	public ZooBubble zooBubble;

	// PRIVATE
	private tk2dUIItem uiItem;

	// ZOO GAME DATA
	public bool hasItem;
	public int numFood;

	public string SFXSize;
	public bool isSingleAnimal;

	/// <summary>
	/// Guards addListeners so the click handler is never subscribed twice.
	/// </summary>
	private bool hasListeners;

	////////////
	/// START
	////////////
	private void Start()
	{
	}

	//////////////
	/// ON ENABLE
	//////////////
	private void OnEnable()
	{
		// INIT VARIABLES
		hasItem = false;
		disableGlow ();
		numFood = 0;

		uiItem = transform.GetComponent<tk2dUIItem>();
		
		// Looked up on every enable, because whether the click listener is added depends on the
		// game's current difficulty.
		gameAtTheZoo = FindObjectOfType(typeof(GameAtTheZoo)) as GameAtTheZoo;

		if (gameAtTheZoo.currentDifficulty == 3)
		{
			addListeners();
		}

		// HIDE ALL CHILD LAYERS
		for (int i=1; i <= 20; i++)
		{
			fateAnimator.SetLayerVisibility(getItemLayerName(i), false);
		}

		fateAnimator.playAutomatically = true;
		fateAnimator.Play("Idle", FateLoopType.Loop);
	}

	///////////////
	/// ON DISABLE
	///////////////
	private void OnDisable()
	{
		if (gameAtTheZoo.currentDifficulty == 3)
		{
			removeListeners();
		}

		zooBubble.resetBubble();
		// Unsubscribes in case the animal is disabled before its celebration finishes.
		fateAnimator.AnimationCompleted -= HandleCelebrationComplete;
	}

	public void addListeners()
	{
		if (hasListeners)
		{
			return;
		}

		uiItem.OnClickUIItem += HandleOnClickUIItem;

		hasListeners = true;
	}
	
	public void removeListeners()
	{
		uiItem.OnClickUIItem -= HandleOnClickUIItem;

		hasListeners = false;
	}

	private void HandleOnClickUIItem(tk2dUIItem obj)
	{
		// A tap ends explore early only when some food has been given, the count is not yet 20
		// (that case ends by itself) and the crates accept drags, that is, no drag is in progress.
		if (numFood >= 1 && numFood != 20 && gameAtTheZoo.zooCrates.canCreateDragItems)
		{
			gameAtTheZoo.endExploreRound();
			removeListeners();
		}
	}

	public string getItemLayerName(int num)
	{
		string tempName = "";

		// For example, "Bear" with 3 gives "Fish3"; an unmatched name gives just "3".
		switch(gameObject.name)
		{
		case "Monkey":
		case "Bat":
			tempName = "Banana";
			break;

		case "SeaLion":
		case "Bear":
			tempName = "Fish";
			break;

		case "PrairieDog":
		case "Turtle":
			tempName = "Carrot";
			break;
		}

		tempName = tempName + num.ToString();
		return tempName;
	}

	public void initAnimal(ZooData zooData)
	{
		currentZooData = zooData;
		numFood = 0;

		// Only easy rounds show the bubble with the target count.
		if (currentZooData.DIFFICULTY == 1)
		{
			zooBubble.gameObject.SetActive(true);
			zooBubble.showBubble(currentZooData.NUM_ITEMS);
		}

		if (currentZooData.DIFFICULTY == 2)
		{
			zooBubble.gameObject.SetActive(false);
		}

		if (currentZooData.DIFFICULTY == 3)
		{
			zooBubble.gameObject.SetActive(false);
		}
	}

	public void showAnotherFood()
	{
		// Incrementing first means the first food shows layer 1.
		numFood++;

		fateAnimator.SetLayerVisibility(getItemLayerName(numFood), true);
	}

	public void enableGlow()
	{
	}

	public void disableGlow()
	{
	}

	public void playCelebration(float animationDelay)
	{
		// The handler unsubscribes itself once the one-shot animation completes.
		fateAnimator.AnimationCompleted += HandleCelebrationComplete;

		if (animationDelay == 0)
		{
			fateAnimator.Play("Celebrate", FateLoopType.Once);
		}
		else
		{
			Invoke ("playDelayedCelebration", animationDelay);
		}
	}

	private void playDelayedCelebration()
	{
		fateAnimator.Play("Celebrate", FateLoopType.Once);
	}

	private void HandleCelebrationComplete(FateAnimator animator, FateSequenceData sequence)
	{
		fateAnimator.AnimationCompleted -= HandleCelebrationComplete;
	}

	/////////////
	/// UPDATE
	/////////////
	private void Update()
	{
	}
}
