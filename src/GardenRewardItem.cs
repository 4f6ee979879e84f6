/*
 * Drives one animal or a bee across a row of dirt patches as a reward. It enters at the left, hops
 * in a curved arc onto each patch in turn and plays a seed-drop sound on each landing. It then
 * arcs off to the right and calls GameInTheGarden.rewardAnimationComplete. initRewardItem sets up
 * the run once and calls initAnimation. Each finished hop plays a sound, advances dirtArrayCount
 * and calls initAnimation again, so the tween callbacks form the loop. Once the counter passes the
 * last patch, tweenRewardItemOff runs instead.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GardenRewardItem : MonoBehaviour 
{
	public GardenData currentGardenData;
	
	public GameInTheGarden gameInTheGarden;
	
	private GardenDirt[] dirtArray;
	/// <summary>
	/// Index of the patch the item is heading to or standing on; it starts at zero and nothing here
	/// resets it, so one instance makes one pass over its array.
	/// </summary>
	private int dirtArrayCount = 0;
	
	public string animationType;
	/// <summary>
	/// Heights above a patch's y, before scaling: the low value is where the animal lands and the
	/// high value is the top of each arc.
	/// </summary>
	public int rabbitFlowerLowY = 172;
	public int rabbitFlowerHighY = 322;
	
	public int beeFlowerLowY = 335;
	public int beeFlowerHighY = 472;
			
	public tk2dSpriteAnimator bee;
	public tk2dSprite rabbit;
	public tk2dSprite penguin;
	public tk2dSprite raccoon;
	public tk2dSprite owl;
	public tk2dSprite kangaroo;
	public tk2dSprite bird;
	public tk2dSprite chicken;
	
	/// <summary>
	/// Working low and high heights for the chosen type after initRewardItem multiplies them by the
	/// first patch's x scale; for example a rabbit over a patch scaled 0.5 gets 86 and 161.
	/// </summary>
	public float currentFlowerLowY;
	public float currentFlowerHighY;
	
	/// <summary>
	/// Sounds cycled through at difficulties 1 to 3, with rewardSoundsCount as the position in the
	/// cycle.
	/// </summary>
	private string[] rewardSounds;
	private int rewardSoundsCount = 0;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// gardenDirtArray must not be empty, since its first patch sets the starting height and the
	/// scale for all heights.
	/// </summary>
	public void initRewardItem( string type, GardenDirt[] gardenDirtArray )
	{
		print ( type );
		
		dirtArray = gardenDirtArray;
		gameInTheGarden = GameObject.FindObjectOfType( typeof(GameInTheGarden) ) as GameInTheGarden;
		
		// Random.Range with ints excludes the upper bound, so these pick 1 or 2, then 3 or 4, then
		// 5 or 6.
		int r1Num = Random.Range( 1, 3 );
		int r2Num = Random.Range( 3, 5 );
		int r3Num = Random.Range( 5, 7 );
	
		if ( gameInTheGarden.currentGardenData.PATTERN == "AB" )
		{
			rewardSounds = new string[] { "seed_drop_" + r1Num.ToString(), "seed_drop_" + r2Num.ToString() };
		}
		
		// ABB repeats the second sound, so a cycle might play seed_drop_2, seed_drop_4,
		// seed_drop_4.
		if ( gameInTheGarden.currentGardenData.PATTERN == "ABB" )
		{
			rewardSounds = new string[] { "seed_drop_" + r1Num.ToString(), "seed_drop_" + r2Num.ToString(), "seed_drop_" + r2Num.ToString() };
		}
		
		if ( gameInTheGarden.currentGardenData.PATTERN == "ABC" )
		{
			rewardSounds = new string[] { "seed_drop_" + r1Num.ToString(), "seed_drop_" + r2Num.ToString(), "seed_drop_" + r3Num.ToString() };
		}
		
		GardenDirt firstDirt = dirtArray[dirtArrayCount];
		
		animationType = type;
		
		switch ( animationType )
		{
		case "rabbit":	rabbit.gameObject.SetActive( true ); break;
		case "penguin":	penguin.gameObject.SetActive( true ); break;
		case "raccoon":	raccoon.gameObject.SetActive( true ); break;
		case "owl":		owl.gameObject.SetActive( true ); break;
		case "kangaroo":kangaroo.gameObject.SetActive( true ); break;
		case "bird": 	bird.gameObject.SetActive( true ); break;
		case "chicken":	chicken.gameObject.SetActive( true ); break;
		case "bee":		bee.gameObject.SetActive( true ); break;
		}
		
		// The bee starts at its arc height and the others at landing height, all at x -1575 on the
		// left.
		switch ( animationType )
		{
		case "rabbit":
		case "penguin":
		case "raccoon":
		case "owl":	
		case "kangaroo":
		case "bird": 
		case "chicken":
			currentFlowerLowY = rabbitFlowerLowY; currentFlowerHighY = rabbitFlowerHighY;
			this.transform.localPosition = new Vector3( -1575, firstDirt.transform.localPosition.y + currentFlowerLowY , -10 );
			break;
		case "bee":
			currentFlowerLowY = beeFlowerLowY; currentFlowerHighY = beeFlowerHighY;
			this.transform.localPosition = new Vector3( -1575, firstDirt.transform.localPosition.y + currentFlowerHighY, -10 );
			break;
		}
		
		// Scaling happens after the starting position is set, so it affects only the hop and exit
		// tweens.
		float dirtScaleX = firstDirt.transform.localScale.x;
		
		currentFlowerLowY = currentFlowerLowY * dirtScaleX;
		currentFlowerHighY = currentFlowerHighY * dirtScaleX;
		
		initAnimation();
	}
	
	public void initAnimation()
	{
		// Past the last patch the item leaves; otherwise it hops to the patch at dirtArrayCount.
		if ( dirtArrayCount >= dirtArray.Length )
		{
			tweenRewardItemOff();
		}
		else
		{
			GardenDirt currentDirt = dirtArray[dirtArrayCount];
			tweenRewardItemToNextDirt( currentDirt );
		}
	}
	
	private void tweenRewardItemToNextDirt( GardenDirt dirt )
	{
		// Both branches below build the same tween; only the eight listed type strings start one.
		TweenParms tweenParms = new TweenParms();
		Vector3 endPos = new Vector3( 0, 0, 0 );
		Vector3 arcPos = new Vector3( 0, 0, 0 );
		Vector3 startPos = new Vector3( 0, 0, 0 );
		Vector3[] path = new Vector3[] { endPos, arcPos, startPos };
		
		switch ( animationType )
		{
		case "rabbit":
		case "penguin":
		case "raccoon":
		case "owl":	
		case "kangaroo":
		case "bird": 
		case "chicken":
			
			tweenParms = new TweenParms();
			tweenParms.AutoKill( true );
			tweenParms.Ease( EaseType.EaseOutCubic );
			
			// Three-point curved path: from the current x at the patch's landing height, through
			// the midpoint x at arc height, to the patch's x at landing height; each hop waits
			// 0.25 s, then moves for 0.35 s.
			endPos = new Vector3( this.transform.localPosition.x, dirt.transform.localPosition.y + currentFlowerLowY, -10 );
			arcPos = new Vector3( ( transform.localPosition.x + dirt.transform.localPosition.x ) / 2, dirt.transform.localPosition.y + currentFlowerHighY, -10 );
			startPos = new Vector3( dirt.transform.localPosition.x, dirt.transform.localPosition.y + currentFlowerLowY, -10 );
			path = new Vector3[] { endPos, arcPos, startPos };
			
			tweenParms.Prop( "localPosition",  new PlugVector3Path( path, PathType.Curved ) );
			
			tweenParms.Delay( 0.25f );
			
			tweenParms.OnComplete ( handleTouchFlowerTweenComplete );
			
			HOTween.To( transform, 0.35f, tweenParms );
			
			break;
		case "bee":
			
			tweenParms = new TweenParms();
			tweenParms.AutoKill( true );
			tweenParms.Ease( EaseType.EaseOutCubic );
			
			endPos = new Vector3( this.transform.localPosition.x, dirt.transform.localPosition.y + currentFlowerLowY, -10 );
			arcPos = new Vector3( ( transform.localPosition.x + dirt.transform.localPosition.x ) / 2, dirt.transform.localPosition.y + currentFlowerHighY, -10 );
			startPos = new Vector3( dirt.transform.localPosition.x, dirt.transform.localPosition.y + currentFlowerLowY, -10 );
			path = new Vector3[] { endPos, arcPos, startPos };
			
			tweenParms.Prop( "localPosition",  new PlugVector3Path( path, PathType.Curved ) );
			
			tweenParms.Delay( 0.25f );
			
			tweenParms.OnComplete ( handleTouchFlowerTweenComplete );
			
			HOTween.To( transform, 0.35f, tweenParms );
			
			break;
		}
	}
	
	/// <summary>
	/// The sound plays before the counter advances, so playRewardSound still reads the patch just
	/// landed on.
	/// </summary>
	private void handleTouchFlowerTweenComplete( TweenEvent e )
	{		
		playRewardSound();
		
		handleTweenComplete();
	}
	
	private void playRewardSound()
	{
		string rewardSound = string.Empty;
		
		// Difficulties 1 to 3 loop through the pattern's sounds and wrap at its length; with three
		// sounds, the fourth landing plays the first one again.
		if ( gameInTheGarden.currentDifficulty == 1 || gameInTheGarden.currentDifficulty == 2
			|| gameInTheGarden.currentDifficulty == 3 )
		{
			rewardSound = rewardSounds[rewardSoundsCount];
			
			rewardSoundsCount++;
			
			if ( rewardSoundsCount >= rewardSounds.Length ) {
				rewardSoundsCount = 0;
			}
		}
		
		// Difficulty 4 takes the sound number from the patch itself rather than from the pattern.
		if ( gameInTheGarden.currentDifficulty == 4 )
		{
			GardenDirt currentDirt = dirtArray[dirtArrayCount];
			rewardSound = "seed_drop_" + currentDirt.freeplaySoundID.ToString();
			
			rewardSoundsCount++;
		}

		SoundManager.PlaySceneSound ( rewardSound, gameInTheGarden.GetCurrentSoundManagerID(), true, false, 0 );
	}
	
	private void handleTweenComplete()
	{
		dirtArrayCount++;
		
		initAnimation();
	}
	
	/// <summary>
	/// Exit arc from the current position to x 1575 at the same height, peaking at the midpoint x
	/// raised by the arc height; it waits 0.25 s, moves for 0.25 s, and its completion hands
	/// control back to GameInTheGarden.
	/// </summary>
	public void tweenRewardItemOff()
	{
		TweenParms tweenParms = new TweenParms();
		Vector3 endPos = new Vector3(0,0,0);
		Vector3 arcPos = new Vector3(0,0,0);
		Vector3 startPos = new Vector3(0,0,0);
		Vector3[] path = new Vector3[] { endPos, arcPos, startPos };
		
		switch ( animationType )
		{
		case "rabbit":
		case "penguin":
		case "raccoon":
		case "owl":	
		case "kangaroo":
		case "bird": 
		case "chicken":
			
			tweenParms = new TweenParms();
			tweenParms.AutoKill( true );
			tweenParms.Ease( EaseType.EaseOutCubic );
			
			endPos = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y, -10 );
			arcPos = new Vector3( ( this.transform.localPosition.x + 1575 ) / 2, this.transform.localPosition.y + currentFlowerHighY, -10 );
			startPos = new Vector3( 1575, this.transform.localPosition.y, -10 );
			path = new Vector3[] { endPos, arcPos, startPos };
			
			tweenParms.Prop( "localPosition",  new PlugVector3Path( path, PathType.Curved ) );
			
			tweenParms.Delay( 0.25f );
			
			tweenParms.OnComplete( handleAnimationComplete );
			
			HOTween.To( transform, 0.25f, tweenParms );
			
			
			break;
		case "bee":
			
			tweenParms = new TweenParms();
			tweenParms.AutoKill( true );
			tweenParms.Ease( EaseType.EaseOutCubic );
			
			endPos = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y, -10 );
			arcPos = new Vector3( ( this.transform.localPosition.x + 1575 ) / 2, this.transform.localPosition.y + currentFlowerHighY, -10 );
			startPos = new Vector3( 1575, this.transform.localPosition.y, -10 );
			path = new Vector3[] { endPos, arcPos, startPos };
			
			tweenParms.Prop( "localPosition",  new PlugVector3Path( path, PathType.Curved ) );
			
			tweenParms.Delay( 0.25f );
			
			tweenParms.OnComplete( handleAnimationComplete );
			
			HOTween.To( transform, 0.25f, tweenParms );
			
			break;
		}
	}
	
	private void handleAnimationComplete( TweenEvent e )
	{
		gameInTheGarden.rewardAnimationComplete();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
