/*
 * Picks the letter object matching a round's LETTER, resets it and shows it. reset later resets
 * that same letter, so showNewLetter must run before reset.
 */
using UnityEngine;

public class BathTimeLetters : MonoBehaviour 
{
	public BathTimeLetter letterA;
	public BathTimeLetter letterB;
	public BathTimeLetter letterD;
	public BathTimeLetter letterF;
	public BathTimeLetter letterH;
	public BathTimeLetter letterJ;
	public BathTimeLetter letterK;
	public BathTimeLetter letterM;
	public BathTimeLetter letterP;
	public BathTimeLetter letterS;
	public BathTimeLetter letterT;
	public BathTimeLetter letterW;
	
	public BathTimeData currentBathTimeData;
	public BathTimeLetter currentLetter;

	void Start () 
	{
	
	}

	public void reset()
	{
		currentLetter.reset();
	}

	public void showNewLetter(BathTimeData data)
	{
		currentBathTimeData = data;
	
		// Only these twelve letters are mapped. Any other LETTER leaves currentLetter at its
		// previous value, which is then reset and shown again.
		switch(currentBathTimeData.LETTER)
		{
		case "A":
			currentLetter = letterA;
			break;
			
		case "B":
			currentLetter = letterB;
			break;
		
		case "D":
			currentLetter = letterD;
			break;
		
		case "F":
			currentLetter = letterF;
			break;
			
		case "H":
			currentLetter = letterH;
			break;
		
		case "J":
			currentLetter = letterJ;
			break;
		
		case "K":
			currentLetter = letterK;
			break;
		
		case "M":
			currentLetter = letterM;
			break;
		
		case "P":
			currentLetter = letterP;
			break;
		
		case "S":
			currentLetter = letterS;
			break;
		
		case "T":
			currentLetter = letterT;
			break;
		
		case "W":
			currentLetter = letterW;
			break;
		}
		
		// Resetting before activating makes the letter appear with every line and dot back in the
		// undrawn state.
		currentLetter.reset();
		currentLetter.gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
