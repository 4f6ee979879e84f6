/*
 * Seed that the player drags from a packet onto a dirt patch. While stuckToMouse it follows the
 * pointer. The 2D trigger callbacks keep currentDirt on an overlapped patch whose flower has not
 * grown. Releasing the button hands the seed to GameInTheGarden.releaseSeed. hideAndDestroy fades
 * it out through currentAlpha, which Update copies into the sprite each frame, and destroys the
 * object when the fade ends.
 */
using UnityEngine;
using Holoville.HOTween;

public class GardenSeed : MonoBehaviour 
{
	private GameInTheGarden gameInTheGarden;
	
	public GardenData currentGardenData;
	
	public bool stuckToMouse;
	private Vector3 mouseDownPos;
	
	public int seedID;
	public string seedColor;
	public tk2dSprite sprite;
	public int freeplaySoundID;
	public GardenDirt currentDirt;
	
	private int mousePosOffsetY = 100;
	
	/// <summary>
	/// HOTween drives this field rather than the sprite color, and Update applies it to the sprite.
	/// </summary>
	public float currentAlpha = 1f;
	
	// Use this for initialization
	void Start () 
	{
		sprite = gameObject.GetComponent<tk2dSprite>();
		currentAlpha = 1f;
		
		gameInTheGarden = GameObject.FindObjectOfType( typeof(GameInTheGarden) ) as GameInTheGarden;
	}
	
	public void initSeed( int currentSeedID, string currentSeedColor )
	{
		seedID = currentSeedID;
		seedColor = currentSeedColor;
	}
	
	public void hideAndDestroy()
	{
		TweenParms hidingParms = new TweenParms();
		hidingParms.AutoKill( true );
		hidingParms.Ease( EaseType.EaseInOutCubic );
		hidingParms.Prop( "currentAlpha", 0 );
		hidingParms.OnComplete( destroySeed );
		HOTween.To( this , 0.4f, hidingParms );
	}
	
	private void destroySeed( TweenEvent e )
	{
		Destroy( gameObject );
	}
	
	private void OnTriggerEnter2D( Collider2D collider )
    {	
		if ( collider.gameObject.GetComponent<GardenDirt>() )
		{
			GardenDirt dirt = collider.gameObject.GetComponent<GardenDirt>();
			if ( !dirt.flowerHasGrown ) {
				currentDirt = dirt;
			}
		}		
    }
	
	/// <summary>
	/// Stay sets the patch again on each physics step, so after leaving one of two overlapping
	/// patches, the other is picked up again.
	/// </summary>
	private void OnTriggerStay2D( Collider2D collider )
    {	
		if ( collider.gameObject.GetComponent<GardenDirt>() )
		{
			GardenDirt dirt = collider.gameObject.GetComponent<GardenDirt>();
			if ( !dirt.flowerHasGrown ) {
				currentDirt = dirt;
			}
		}		
    }
	
	private void OnTriggerExit2D( Collider2D collider )
    {	
		if ( collider.gameObject.GetComponent<GardenDirt>() )
		{
			currentDirt = null;
		}		
    }
	
	
	// Update is called once per frame
	void Update () 
	{	
		if ( sprite != null )
		{
			sprite.color = new Color( 1, 1, 1, currentAlpha );
		}
		
		if ( stuckToMouse )
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			// Keeps the seed's own z and places it 100 units above the pointer.
			this.transform.localPosition = new Vector3( pos.x, pos.y + mousePosOffsetY , this.transform.localPosition.z );
			
			if ( Input.GetMouseButtonUp ( 0 ) )
			{
				stuckToMouse = false;
				
				gameInTheGarden.releaseSeed( this );
			}
		}
	}
}
