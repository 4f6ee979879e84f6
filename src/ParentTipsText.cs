/*
 * Shows one tip line in one of two ways: as plain text in txt1750 at x 0 wrapping at 1750, or as
 * bulleted text in txt1700 at x 72 wrapping at 1700 with bulletTxt shown. updateText hides the
 * mesh that is not used.
 */
using UnityEngine;

public class ParentTipsText : MonoBehaviour 
{
	public bool hasBullet;

	public tk2dTextMesh bulletTxt;
	public tk2dTextMesh txt1750;
	public tk2dTextMesh txt1700;
	
	private int normalTextXPos = 0;
	private int normalWordWrapWidth = 1750;
	
	private int bulletTextXPos = 72;
	private int bulletWordWrapWidth = 1700;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void updateText(bool bullet, string copy)
	{
		hasBullet = bullet;
		
		// The plain path leaves bulletTxt's active state unchanged, and both paths change only the
		// x position of the text mesh.
		if(!hasBullet)
		{
			txt1700.gameObject.SetActive(false);
			txt1750.text = copy;
			txt1750.transform.localPosition = new Vector3(normalTextXPos, txt1750.transform.localPosition.y, txt1750.transform.localPosition.z);
			txt1750.wordWrapWidth = normalWordWrapWidth;
		}
		else
		{
			txt1750.gameObject.SetActive(false);
			txt1700.text = copy;
			bulletTxt.gameObject.SetActive(true);
			txt1700.transform.localPosition = new Vector3(bulletTextXPos, txt1700.transform.localPosition.y, txt1700.transform.localPosition.z);
			txt1700.wordWrapWidth = bulletWordWrapWidth;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
