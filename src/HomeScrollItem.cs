/*
 * Sets up one home-screen activity icon from its id: its GameObject name, voice-over prefix,
 * sprite, English and Spanish labels, vertical offset, and the position of its new-content badge.
 * After the sprite is set, the icon's width and height are read from its renderer bounds, and the
 * collider and sprite placement are fitted to them. HomeScrollContainer uses iconWidth for layout,
 * iconID and newIcon for notifications, and the name and iconVO for tap handling. A short scale
 * tween plays on tap, and Update fits the label text every frame.
 */
using UnityEngine;
using Holoville.HOTween;

public class HomeScrollItem : MonoBehaviour {

	/// <summary>
	/// The fourteen ids, 0 to 13, match the indices that HomeScrollContainer passes when it creates
	/// its items.
	/// </summary>
	public const int ID_AT_THE_ZOO = 0;
	public const int ID_KITCHEN = 1;
	public const int ID_ON_A_BUS_OR_TRAIN = 2;
	public const int ID_BATH_TIME = 3;
	public const int ID_IN_THE_GARDEN = 4;
	public const int ID_PLAY_TIME = 5;
	public const int ID_RESTAURANT = 6;
	public const int ID_PLAYGROUND = 7;
	public const int ID_AT_A_PARTY = 8;
	public const int ID_IN_TOWN = 9;
	public const int ID_GROCERY_STORE = 10;
	public const int ID_IN_THE_CAR = 11;
	public const int ID_LIBRARY = 12;
	public const int ID_STICKERS = 13;
	
	public BoxCollider2D boxCollider;
	public tk2dSprite iconSprite;
	
	/// <summary>
	/// -1 until initHomeScrollItem assigns a real id.
	/// </summary>
	public int iconID = -1;
	private string spriteName;
	
	public float iconWidth;
	public float iconHeight;
	
	public float iconPaddingY;
	
	public GameObject newIcon;
	public Vector3 newIconPos;
	
	public tk2dTextMesh txtLabel;
	public LanguageLabel languageLabel;
	
	public string iconVO;
	
	public tk2dTextMesh textCount;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Scales up to 1.2 over 0.25 s, then a second tween delayed by exactly 0.25 s brings the scale
	/// back to 1.0 over 0.15 s. The two tweens run one after the other, about 0.4 s in total.
	/// </summary>
	public void initClickAnimation()
	{
			TweenParms parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutBack);
			parms.Prop("localScale", new Vector3(1.2f, 1.2f, 1.0f));
	
			
			HOTween.To(transform, 0.25f, parms);
			
			
			parms = new TweenParms();
			parms.AutoKill(true);
			parms.Ease(EaseType.EaseInOutCubic);
			parms.Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f));
			parms.Delay(0.25f);
	
			HOTween.To(transform, 0.15f, parms);
	}
	
	/// <summary>
	/// Must run before the icon is laid out, because the caller reads iconWidth right after this
	/// returns.
	/// </summary>
	public void initHomeScrollItem(int id)
	{
		iconID = id;
	
		languageLabel = GetComponent<LanguageLabel>();
		
		// Default badge position for the case where no branch below matches.
		newIconPos = new Vector3(345, 433, -1);
		
		switch(iconID)
		{	
			case ID_BATH_TIME:
				// The name set here is the key HomeScrollContainer's click switch uses to choose a
				// scene.
				name = "IconBathTime";
				
				iconVO = "bath_time_";
		
				spriteName = "home_icon_bath_time";
				
				languageLabel.labelEN = "BATH TIME";
				languageLabel.labelES = "HORA DEL BAÑO";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(345, 433, -1);
			break;
			
			case ID_AT_THE_ZOO:
				name = "IconAtTheZoo";
				
				iconVO = "at_the_zoo_";
		
				spriteName = "home_icon_at_the_zoo";
				
				languageLabel.labelEN = "AT THE ZOO";
				languageLabel.labelES = "ZOOLÓGICO";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(480, 477, -1);
			break;
			
			case ID_PLAYGROUND:
				name = "IconPlayground";
				
				iconVO = "playground_";
		
				spriteName = "home_icon_playground";
				
				languageLabel.labelEN = "PLAYGROUND";
				languageLabel.labelES = "PATIO DE JUEGOS";
						
				iconPaddingY = 0;
				
				newIconPos = new Vector3(533, 485, -1);
			break;
			
			case ID_AT_A_PARTY:
				name = "IconAtAParty";
				
				iconVO = "at_a_party_";
		
				spriteName = "home_icon_at_a_party";
				
				languageLabel.labelEN = "AT A PARTY";
				languageLabel.labelES = "EN UNA FIESTA";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(271, 446, -1);
			break;
			
			case ID_PLAY_TIME:
				name = "IconPlayTime";
				
				iconVO = "playtime_";
		
				spriteName = "home_icon_play_time";
				
				languageLabel.labelEN = "PLAY TIME";
				languageLabel.labelES = "HORA DE JUGAR";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(371, 464, -1);
			break;
			
			case ID_GROCERY_STORE:
				name = "IconGroceryStore";
				
				iconVO = "grocery_store_";
		
				spriteName = "home_icon_grocery_store";
				
				languageLabel.labelEN = "GROCERY STORE";
				languageLabel.labelES = "MERCADO";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(405, 484, -1);
			break;
			
			case ID_LIBRARY:
				name = "IconLibrary";
				
				iconVO = "library_";
		
				spriteName = "home_icon_library";
				
				languageLabel.labelEN = "LIBRARY";
				languageLabel.labelES = "BIBLIOTECA";
				
				iconPaddingY = -35;
				
				newIconPos = new Vector3(336, 433, -1);
			break;
			
			case ID_IN_THE_GARDEN:
				name = "IconInTheGarden";
				
				iconVO = "in_the_garden_";
		
				spriteName = "home_icon_in_the_garden";
				
				languageLabel.labelEN = "IN THE GARDEN";
				languageLabel.labelES = "EN EL JARDÍN";
				
				iconPaddingY = 30;
				
				newIconPos = new Vector3(477, 472, -1);
			break;
			
			case ID_ON_A_BUS_OR_TRAIN:
				name = "IconOnABusOrTrain";
				
				iconVO = "on_a_bus_or_train_";
		
				spriteName = "home_icon_bus_or_train";
				
				// The line break makes this label two lines tall. Update then measures it as
				// taller and raises it.
				languageLabel.labelEN = "ON A BUS\nOR TRAIN";
				languageLabel.labelES = "EL BUS\nO EL TREN";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(362, 463, -1);
			break;
			
			case ID_KITCHEN:
				name = "IconKitchen";
				
				iconVO = "kitchen_";
		
				spriteName = "home_icon_kitchen";
				
				languageLabel.labelEN = "KITCHEN";
				languageLabel.labelES = "COCINA";
				
				iconPaddingY = 0;
				
				newIconPos = new Vector3(337, 424, -1);
			break;
			
			case ID_IN_THE_CAR:
				name = "IconInTheCar";
				
				iconVO = "in_the_car_";
		
				spriteName = "home_icon_in_the_car";
				
				languageLabel.labelEN = "IN THE CAR";
				languageLabel.labelES = "EN EL COCHE";
				
				iconPaddingY = -163;
				
				newIconPos = new Vector3(65, 450, -1);
			break;
			
			case ID_IN_TOWN:
				name = "IconInTown";
				
				iconVO = "in_town_";
		
				spriteName = "home_icon_in_town";
				
				languageLabel.labelEN = "IN TOWN";
				languageLabel.labelES = "CIUDAD";
				
				iconPaddingY = 8;
			
				newIconPos = new Vector3(350, 520, -1);
			break;
			
			case ID_RESTAURANT:
				name = "IconRestaurant";
				
				iconVO = "restaurant_";
		
				spriteName = "home_icon_restaurant";
				
				languageLabel.labelEN = "RESTAURANT";
				languageLabel.labelES = "RESTAURANTE";
				
				iconPaddingY = -233;
				
				newIconPos = new Vector3(354, 468, -1);
			break;
			
			case ID_STICKERS:
				name = "IconStickers";
				
				iconVO = "stickers_";
		
				spriteName = "home_icon_stickers";
				
				languageLabel.labelEN = "STICKERS";
				languageLabel.labelES = "PEGATINAS";
				
				iconPaddingY = -46;
				
				newIconPos = new Vector3(196, 446, -1);
			break;
		}
		
		iconSprite.SetSprite(spriteName);
		
		// Width and height come from the renderer's world-space bounds after the sprite swap, so
		// they follow the chosen sprite's size.
		iconWidth = iconSprite.GetComponent<Renderer>().bounds.size.x;
		iconHeight = iconSprite.GetComponent<Renderer>().bounds.size.y;
		
		boxCollider = GetComponent<BoxCollider2D>();
		
		// Only the collider width is fitted to the icon; the height set on the prefab is kept.
		boxCollider.size = new Vector2(iconWidth, boxCollider.size.y);
		
		// The sprite's y is 520 plus iconPaddingY minus half the icon height. For a height of 600
		// and padding 0, that gives -300+0+520=220.
		iconSprite.transform.localPosition = new Vector3(0, -(iconHeight / 2.0f) + iconPaddingY + 520.0f, 0);
		
		newIcon.transform.localPosition = newIconPos;
			
	}
	
	void Update()
	{
		// The estimated bounds are those of the string itself, so the measurement does not change
		// with the label's current scale.
		float theWidth = txtLabel.GetEstimatedMeshBoundsForString(txtLabel.text).extents.x * 2;
		float theHeight = txtLabel.GetEstimatedMeshBoundsForString(txtLabel.text).extents.y * 2;
		
		// Shrinks the label to fit 1150 units and never enlarges it. A 2300-wide label gets a
		// scale of 0.5.
		float scaleWidth = 1150 / theWidth;
		if (scaleWidth >= 1.0f)
		{
			scaleWidth = 1.0f;
		}
		
		txtLabel.transform.localScale = new Vector3(scaleWidth, scaleWidth, 1.0f);
		
		int txtYPos = -370;
		
		// A label taller than 157, such as a two-line one, sits higher at -320 instead of -370.
		if (theHeight > 157)
		{
			txtYPos = -320;
		}
		
		txtLabel.transform.localPosition = new Vector3(0, txtYPos, -1);
	}
}
