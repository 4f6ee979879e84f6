/*
 * Tints a belt piece's tk2dSprite light or dark grey and renames its GameObject to match; setColor
 * fetches the sprite itself rather than relying on the field being assigned.
 */
using UnityEngine;

public class GroceryStoreBeltPiece : MonoBehaviour
{
	public tk2dSprite sprite;
	
	private Color currentColor;
	public Color colorLightGrey;
	public Color colorDarkGrey;
	
	public float xPosMax;
	
	#region Monobehaviors
	void Start()
	{
		
	}
	#endregion
	
	public void setColor(string c)
	{
		sprite = GetComponent<tk2dSprite>();
		if (c == "light")
		{
			name = "BeltPieceLightGrey";
			currentColor = colorLightGrey;
		}
		
		if (c == "dark")
		{
			name = "BeltPieceDarkGrey";
			currentColor = colorDarkGrey;
		}
		sprite.color = currentColor;
	}
	
	#region Update
	void Update()
	{
		
	}
	#endregion
}
