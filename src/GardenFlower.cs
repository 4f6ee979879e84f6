/*
 * Sets up one flower's look from a type ID and a color. initFlower names the object and chooses
 * the show and hide positions, petal offset, sprite names and tap voice-over word for the type. It
 * then places the flower at its hidden position and applies the sprites. Type 0 is a blank
 * placeholder shrunk to 0.01 scale, with position and sprites left as they were.
 */
using UnityEngine;

public class GardenFlower : MonoBehaviour {

	public GardenData currentGardenData;
	
	public int flowerTypeID;
	public string flowerColor = string.Empty;

	public tk2dSprite pedals;
	public tk2dSprite stem;
	
	private string pedalsSpriteName;
	private string stemSpriteName;

	public Vector3 flowerShowPos;
	public Vector3 flowerHidePos;
	private Vector3 pedalsPos;

	public TapAudioBtn tapAudioBtn;

	// Use this for initialization
	void Start () {
	}

	public void initFlower(int id, string color) {
		flowerTypeID = id;
		flowerColor = color;

		// For example, id 0 with color "none" gives the name "flower_0_none".
		name = "flower_" + flowerTypeID.ToString() + "_" + flowerColor;

		switch(flowerTypeID) {
			// Type 0 does not set flowerShowPos, so it keeps its previous or inspector value.
			case 0:
				transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				break;
			case 1:
				transform.localScale = new Vector3(1f, 1f, 1f);

				flowerShowPos = new Vector3(0f, -7f, 0f);
				flowerHidePos = new Vector3(0f, -250f, 0f);

				pedalsPos = new Vector3(0f, 220f, 0f);
				// The petal sprite name adds the color to the type prefix, so the color string
				// must match a sprite in the collection. The stem uses one sprite per type.
				pedalsSpriteName = "garden_flower_01_" + color;
				stemSpriteName = "garden_flower_01_stem";
				tapAudioBtn.VOString = "tulip";
				break;
			case 2:
				transform.localScale = new Vector3(1f, 1f, 1f);
				
				flowerShowPos = new Vector3(0f, 25f, 0f);
				flowerHidePos = new Vector3(0f, -224f, 0f);
				
				pedalsPos = new Vector3(3f, 165f, 0f);
				pedalsSpriteName = "garden_flower_02_" + color;
				stemSpriteName = "garden_flower_02_stem";
				tapAudioBtn.VOString = "rose";
				break;
			case 3:
				transform.localScale = new Vector3(1f, 1f, 1f);
				
				flowerShowPos = new Vector3(0f, 25f, 0f);
				flowerHidePos = new Vector3(0f, -235f, 0f);
				
				pedalsPos = new Vector3(0f, 183f, 0f);
				pedalsSpriteName = "garden_flower_03_" + color;
				stemSpriteName = "garden_flower_03_stem";
				tapAudioBtn.VOString = "daisy";
				break;
			case 4:
				transform.localScale = new Vector3(1f, 1f, 1f);
				
				flowerShowPos = new Vector3(0f, 23f, 0f);
				flowerHidePos = new Vector3(0f, -233f, 0f);
				
				pedalsPos = new Vector3(-25f, 160f, 0f);
				pedalsSpriteName = "garden_flower_04_" + color;
				stemSpriteName = "garden_flower_04_stem";
				tapAudioBtn.VOString = "pansy";
				break;
		}
		
		// The hide position sits below the show position, so showFlower's tween raises the flower.
		// For type 1 that is from y -250 to -7, a rise of 243 units.
		if(flowerTypeID != 0) {
			transform.localPosition = flowerHidePos;
			
			pedals.transform.localPosition = pedalsPos;
			pedals.SetSprite(pedalsSpriteName);
			
			stem.SetSprite(stemSpriteName);
		}
		
	}

	public void updateTapVO() {
		switch(flowerTypeID) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
