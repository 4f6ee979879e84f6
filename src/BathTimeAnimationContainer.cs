/*
 * Spawns the big and small prefabs for a round's character inside this container and staggers
 * their enter and exit animations by half a second. The small character's splash event, not the
 * big one's, ends the round's exit. It calls smallAnimationComplete here, and a second later the
 * game is told the exit is complete.
 */
using UnityEngine;

public class BathTimeAnimationContainer : MonoBehaviour 
{
	public BathTimeData currentBathTimeData;
	public bool hasShownAnimation;
	
	public BathTimeAnimation anim1;
	public BathTimeAnimation anim2;

	void Start () 
	{
	
	}

	public void reset()
	{
		gameObject.SetActive(false);
	}

	public void showNewAnimation(BathTimeData data)
	{
		currentBathTimeData = data;
		hasShownAnimation = true;
		
		gameObject.SetActive(true);
		initEnterAnimation(currentBathTimeData);
	}

	public void initEnterAnimation(BathTimeData data)
	{
		currentBathTimeData = data;
		
		// Prefab paths join the round's NAME with a size suffix, so NAME "Duck" loads
		// "BathTimePrefabs/DuckBig". Copying the prefab's localPosition after parenting keeps its
		// authored offset inside the container.
		BathTimeAnimation BTA = Resources.Load<BathTimeAnimation>("BathTimePrefabs/" + currentBathTimeData.NAME + "Big");
		anim1 = GameObject.Instantiate(BTA) as BathTimeAnimation;
		anim1.transform.parent = transform;
		anim1.transform.localPosition = BTA.transform.localPosition;
		anim1.enter();
		
		BathTimeAnimation BTA2 = Resources.Load<BathTimeAnimation>("BathTimePrefabs/" + currentBathTimeData.NAME + "Small");
		anim2 = GameObject.Instantiate(BTA2) as BathTimeAnimation;
		anim2.transform.parent = transform;
		anim2.transform.localPosition = BTA2.transform.localPosition;
		
		Invoke("delaySmallAnimEnter", .5f);
	}

	private void delaySmallAnimEnter()
	{
		anim2.enter();
	}

	public void initExitAnimation()
	{
		PMGameData.CAN_PLAY_TAP_VO = false;
		
		anim1.stopBobbing();
		anim1.exit();
		
		anim2.stopBobbing();
		
		Invoke("delaySmallAnimExit", .5f);
	}

	private void delaySmallAnimExit()
	{
		anim2.exit();
	}

	public void smallAnimationComplete()
	{
		Invoke("delayForSplash", 1f);
	}

	private void delayForSplash()
	{
		GameBathTime gbt = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
		gbt.animationExitComplete();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
