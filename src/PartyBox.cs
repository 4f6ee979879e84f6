/*
 * Holds the round's PartyData, set by PartyRound.initRound, and the off-screen and shown local
 * positions that PartyRound tweens between.
 */
using UnityEngine;
using Holoville.HOTween;

public class PartyBox : MonoBehaviour 
{
	//==================================================================
	// PUBLIC MEMBERS
	public PartyData	currentPartyData;
	
	public Vector3		posOffScreen;
	public Vector3		posShow;
	
	//==================================================================
	void Start()
	{
		
	}
	
	
	void Update()
	{
		
	}	
}
