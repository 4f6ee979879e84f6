/*
 * Drives one seated animal's animation: initNewRound names the object after its seat's entry and
 * loops Idle, celebrate plays Celebration once, and its completion handler detaches itself and
 * returns to the Idle loop.
 */
using UnityEngine;

public class RestaurantAnimal : MonoBehaviour 
{
	public RestaurantData currentRestaurantData;
	
	private FateAnimator fateAnimator;
	/// <summary>
	/// Seat index into ROUND_ANIMALS; must be set before initNewRound, since the default -1 is out
	/// of range.
	/// </summary>
	public int positionIndex = -1;
	
	private void Start()
	{
		this.fateAnimator = this.transform.GetComponent<FateAnimator>();
	}
	
	public void reset()
	{
		this.gameObject.SetActive(false);
		
		if(this.fateAnimator != null)
		{
			// Removing with a new delegate works because delegates with the same target and method
			// compare equal.
			this.fateAnimator.AnimationCompleted -= new System.Action<FateAnimator, FateSequenceData>(this.handleAnimationComplete);
			this.fateAnimator = null;
		}
	}
	
	public void initNewRound(RestaurantData data)
	{
		this.currentRestaurantData = data;
		
		string myName = this.currentRestaurantData.ROUND_ANIMALS[this.positionIndex];
		this.name = "Animal"+myName;
		
		// Fetched again here since reset may have cleared it.
		this.fateAnimator = this.transform.GetComponent<FateAnimator>();
		this.fateAnimator.playAutomatically = true;
		this.fateAnimator.Play("Idle", FateLoopType.Loop);
	}
	
	public void celebrate()
	{
		this.fateAnimator.Play("Celebration", FateLoopType.Once);
		this.fateAnimator.AnimationCompleted += new System.Action<FateAnimator, FateSequenceData>(this.handleAnimationComplete);
	}
	
	private void handleAnimationComplete(FateAnimator animator, FateSequenceData sequence) 
	{
		this.fateAnimator.AnimationCompleted -= new System.Action<FateAnimator, FateSequenceData>(this.handleAnimationComplete);
		
		this.fateAnimator.Play("Idle", FateLoopType.Loop);
		
		this.Invoke("tryToPlayIdleAgain", 0.1f);
	}
	
	private void tryToPlayIdleAgain()
	{
		this.fateAnimator.Play("Idle", FateLoopType.Loop);
	}
	
	private void Update()
	{
	
	}
}
