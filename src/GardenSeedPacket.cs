/*
 * One seed packet in a row of up to six. initSeedPacket places it in a slot below the visible area
 * and picks its flower sprite. showPacket and hidePacket slide it up and down with HOTween tweens.
 * flowerIDNum and flowerColor let the container match a seed back to this packet.
 */
using UnityEngine;
using Holoville.HOTween;

public class GardenSeedPacket : MonoBehaviour 
{
	public GardenData currentGardenData;
	private Vector3 currentPos;
	
	public int flowerIDNum;
	
	public string flowerSpriteName;
	public tk2dSprite flowerSprite;
	public string flowerColor;
	public bool hasBeenUsedToSetDirt;
	
	public int freeplaySoundID;
	
	// Use this for initialization
	void Start () 
	{
		
	}
		
	/// <summary>
	/// Packets rest at y -210 while hidden and rise to y 230 when shown; only y changes, while x
	/// and z keep their slot values.
	/// </summary>
	private int showYPos = 230;
	private int hideYPos = -210;
	public void initSeedPacket ( int flwrPosNum, int flwrIDNum, string flwrColor ) 
	{
		hasBeenUsedToSetDirt = false;
		
		// Slots 0 to 5 sit 300 units apart, from x -750 to 750; any other slot number keeps the
		// previous currentPos.
		switch( flwrPosNum )
		{
		case 0: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( -750 , hideYPos, -2 ); break;
		case 1: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( -450 , hideYPos, -2 ); break;
		case 2: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( -150 , hideYPos, -2 ); break;
		case 3: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( 150 , hideYPos, -2 ); break;
		case 4: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( 450 , hideYPos, -2 ); break;
		case 5: this.transform.localScale = new Vector3( 0.8f, 0.8f, 1 ); currentPos = new Vector3 ( 750 , hideYPos, -2 ); break;
		}
		
		this.transform.localPosition = currentPos;
		
		flowerIDNum = flwrIDNum;
		flowerColor = flwrColor;
		// Flower IDs 1 to 3 use the plain name and ID 4 inserts _seed_; for example ID 2 with
		// color red gives garden_flower_02_red, and other IDs leave the name unchanged.
		switch( flowerIDNum )
		{
		case 1: flowerSpriteName = "garden_flower_0" + flwrIDNum.ToString() + "_" + flowerColor; break;
		case 2: flowerSpriteName = "garden_flower_0" + flwrIDNum.ToString() + "_" + flowerColor; break;
		case 3: flowerSpriteName = "garden_flower_0" + flwrIDNum.ToString() + "_" + flowerColor; break;
		case 4: flowerSpriteName = "garden_flower_0" + flwrIDNum.ToString() + "_seed_" + flowerColor; break;
		}
		flowerSprite.SetSprite( flowerSpriteName );
	}
	
	public void showPacket( float delayTime )
	{
		float time = 0.5f;
		// EaseOutBack overshoots slightly past y 230 before settling; each move lasts 0.5 s after
		// the given delay.
		EaseType ease = EaseType.EaseOutBack;
		
		Vector3 destination = new Vector3 ( this.transform.localPosition.x , showYPos, this.transform.localPosition.z );
		
		TweenParms showingParms = new TweenParms();
		showingParms.AutoKill( true );
		showingParms.Ease( ease );
		showingParms.Prop ( "localPosition", destination );
		showingParms.Delay( delayTime );

		HOTween.To( transform, time, showingParms );
	}
	
	public void hidePacket( float delayTime )
	{
		float time = 0.5f;
		EaseType ease = EaseType.EaseInCubic;
		
		Vector3 destination = new Vector3 ( this.transform.localPosition.x , hideYPos, this.transform.localPosition.z );
		
		TweenParms hidingParms = new TweenParms();
		hidingParms.AutoKill( true );
		hidingParms.Ease( ease );
		hidingParms.Prop ( "localPosition", destination );
		hidingParms.Delay( delayTime );

		HOTween.To( transform, time, hidingParms );
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
