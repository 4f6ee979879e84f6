/*
 * Enables a line's dots one at a time, starting from index -1, which means none is enabled. After
 * the last dot it reports completion to the current letter and hides the arrow if there is one.
 */
using UnityEngine;

public class BathTimeLetterLine : MonoBehaviour 
{
	private GameBathTime gameBathTime;
	
	public BathTimeArrow arrow;
	public BathTimeDot[] dots;
	public int currentDotIndex = -1;

	void Start () 
	{
		gameBathTime = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
	}

	public void reset()
	{
		currentDotIndex = -1;
		if(arrow != null)
		{
			arrow.gameObject.SetActive(false);
		}
		
		foreach(BathTimeDot dot in dots)
		{
			dot.reset();
		}
	}

	public void initLine()
	{
		if(arrow != null)
		{
			arrow.gameObject.SetActive(true);
		}
		
		enableNextDot();
	}

	/// <summary>
	/// With 4 dots, successive calls move the index from 0 to 3, and the fifth reaches 4 and
	/// completes the line. Setting z to -1 pulls the enabled dot in front of the others, which sit
	/// at 0.
	/// </summary>
	public void enableNextDot()
	{
		currentDotIndex++;
		
		if(currentDotIndex >= dots.Length)
		{
			gameBathTime.bathTimeMirror.bathTimeLetters.currentLetter.lineComplete();
			
			if(arrow != null)
			{
				if(arrow.gameObject.activeInHierarchy)
				{
					arrow.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			BathTimeDot dot = dots[currentDotIndex];
			
			dot.setZIndex(-1);
			dot.canDraw = true;
		}
	}

	public bool allDotsDrawn()
	{
		bool bb = true;
		
		for(int k = 0; k < dots.Length; k++)
		{
			BathTimeDot dot = dots[k];
			if(!dot.hasBeenDrawn)
			{
				bb = false;
			}
		}
		
		return bb;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
