/*
 * Lets one dot of a letter stroke be traced. While the dot is enabled and undrawn, a held pointer
 * over its own collider swaps the dot for its letter piece, resets z to 0 and tells the game.
 * reset restores the disabled, undrawn state.
 */
using UnityEngine;

public class BathTimeDot : MonoBehaviour 
{
	public tk2dSprite dot;
	public tk2dUIItem uiItem;
	public GameObject letterPiece;
	public bool hasBeenDrawn;
	public bool canDraw;
	
	void Start () 
	{
		uiItem = GetComponent<tk2dUIItem>();
	}

	void OnEnable()
	{
	}

	public void reset()
	{
		canDraw = false;
		hasBeenDrawn = false;
		letterPiece.SetActive(false);
		dot.gameObject.SetActive(true);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
	}

	public void setZIndex(int index)
	{
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, index);
	}

	// Update is called once per frame
	void Update () 
	{
		if(!hasBeenDrawn)
		{
			if(canDraw)
			{
				if(Input.GetMouseButton(0))
				{
					Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					Vector2 fingerPos = new Vector2(mousePosition.x, mousePosition.y);
				
					// Matches only when the single collider OverlapPoint returns is this one, so
					// another collider at the same point can take the hit instead.
					if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(fingerPos))
					{
						hasBeenDrawn = true;
						letterPiece.SetActive(true);
						dot.gameObject.SetActive(false);
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
				
						GameBathTime gbt = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
						gbt.dotDrawn();
					}
				}
			}
		}
	}
}
