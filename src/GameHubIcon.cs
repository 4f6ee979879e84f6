/*
 * Picks the game hub's header icon once at start by mapping the scene index in
 * PMGameData.NEXT_SCENE_INDEX to a sprite name and setting it on this object's tk2dSprite.
 */
using UnityEngine;

public class GameHubIcon : MonoBehaviour 
{
	public tk2dSprite sprite;
	
	// Use this for initialization
	void Start () 
	{	
		// Replaces whatever sprite was assigned in the inspector with this object's own component.
		sprite = GetComponent<tk2dSprite>();
		
		string iconString = string.Empty;
		// The cases compare against GameSceneIndexes values cast to int because the stored index
		// is an int. An index with no matching case leaves iconString empty when it reaches
		// SetSprite.
		switch(PMGameData.NEXT_SCENE_INDEX)
		{
		case (int)GameSceneIndexes.BATH:
			iconString = "game_hub_icon_bath_time";
			break;
		case (int)GameSceneIndexes.ANIMALS:
			iconString = "game_hub_icon_at_the_zoo";
			break;
		case (int)GameSceneIndexes.PLAYGROUND:
			iconString = "game_hub_icon_playground";
			break;
		case (int)GameSceneIndexes.PARTY:
			iconString = "game_hub_icon_at_a_party";
			break;
		case (int)GameSceneIndexes.PLAYROOM:
			iconString = "game_hub_icon_play_time";
			break;
		case (int)GameSceneIndexes.GROCERIES:
			iconString = "game_hub_icon_grocery_store";
			break;
		case (int)GameSceneIndexes.LIBRARY:
			iconString = "game_hub_icon_library";
			break;
		case (int)GameSceneIndexes.GARDEN:
			iconString = "game_hub_icon_in_the_garden";
			break;
		case (int)GameSceneIndexes.BUS:
			iconString = "game_hub_icon_bus_or_train";
			break;
		case (int)GameSceneIndexes.COOKING:
			iconString = "game_hub_icon_kitchen";
			break;
		case (int)GameSceneIndexes.CAR:
			iconString = "game_hub_icon_in_the_car";
			break;
		case (int)GameSceneIndexes.TOWN:
			iconString = "game_hub_icon_in_town";
			break;
		case (int)GameSceneIndexes.FEAST:
			iconString = "game_hub_icon_restaurant";
			break;
		case (int)GameSceneIndexes.STICKERS:
			iconString = "game_hub_icon_stickers";
			break;
		}
		
		
		sprite.SetSprite(iconString);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
