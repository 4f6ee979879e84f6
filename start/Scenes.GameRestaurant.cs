using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The diners are the code's own (loaded from prefabs into the chairs each round).</summary>
	static void PrepareGameRestaurant()
	{
		Engine.NotFilled.Add(typeof(RestaurantAnimal));
	}

	/// <summary>
	/// The restaurant: the table low on the screen, its three chairs along the back, the plates in front of them as
	/// trigger boxes (named PlateLeft/Center/Right as the food's trigger looks for them), the foods in a row below
	/// (named FoodLeft/Center/Right as their start spots are chosen), each seat numbered 0..2. Each food carries its
	/// tap voice-over, a kinematic body for the triggers, and its hidden collider templates (one per food sprite).
	/// </summary>
	static void TweakGameRestaurant()
	{
		GameRestaurant game = Find<GameRestaurant>();
		// The grabbed food is the code's own (set on a press).
		Object.DestroyImmediate(game.currentlyGrabbedItem.gameObject);
		game.currentlyGrabbedItem = null;
		RestaurantTable table = game.table;
		table.transform.localPosition = new Vector3(0, -500, 0);
		RestaurantChair[] chairs = { table.chairLeft, table.chairCenter, table.chairRight };
		RestaurantPlate[] plates = { table.plateLeft, table.plateCenter, table.plateRight };
		RestaurantFood[] foods = { table.foodLeft, table.foodCenter, table.foodRight };
		for (int i = 0; i < 3; i++)
		{
			chairs[i].positionIndex = plates[i].positionIndex = foods[i].positionIndex = i;
			chairs[i].transform.localPosition = new Vector3((i - 1) * 545, 900, 0);
			plates[i].transform.localPosition = new Vector3((i - 1) * 545, 650, 0);
			BoxCollider2D box = plates[i].gameObject.AddComponent<BoxCollider2D>();
			box.size = new Vector2(300, 120);
			box.isTrigger = true;

			RestaurantFood food = foods[i];
			foreach (Component c in new Component[] { food.currentPlate, food.poly, food.uiItem, food.tapAudioBtn }) Object.DestroyImmediate(c.gameObject);
			food.currentPlate = null;
			food.poly = null;
			food.uiItem = null;
			food.tapAudioBtn = food.gameObject.AddComponent<TapAudioBtn>();
			food.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
			foreach (GameObject template in typeof(RestaurantFood).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(food)))
			{
				template.AddComponent<PolygonCollider2D>();
				template.SetActive(false);
			}
		}
		Engine.NotFilled.Remove(typeof(RestaurantAnimal));
	}

	/// <summary>A diner prefab: its seat is in its name (BeeLeft, BeeRight sit at the sides; all others in the middle).</summary>
	static void Diner(GameObject prefab)
	{
		prefab.GetComponent<RestaurantAnimal>().positionIndex = prefab.name.EndsWith("Left") ? 0 : prefab.name.EndsWith("Right") ? 2 : 1;
	}

	static void PrefabRestaurantAlligator(GameObject p) { Diner(p); }
	static void PrefabRestaurantApe(GameObject p) { Diner(p); }
	static void PrefabRestaurantBear(GameObject p) { Diner(p); }
	static void PrefabRestaurantBeeLeft(GameObject p) { Diner(p); }
	static void PrefabRestaurantBeeCenter(GameObject p) { Diner(p); }
	static void PrefabRestaurantBeeRight(GameObject p) { Diner(p); }
	static void PrefabRestaurantBunny(GameObject p) { Diner(p); }
	static void PrefabRestaurantButterfly(GameObject p) { Diner(p); }
	static void PrefabRestaurantCat(GameObject p) { Diner(p); }
	static void PrefabRestaurantDog(GameObject p) { Diner(p); }
	static void PrefabRestaurantFlyCenter(GameObject p) { Diner(p); }
	static void PrefabRestaurantGoose(GameObject p) { Diner(p); }
	static void PrefabRestaurantLion(GameObject p) { Diner(p); }
	static void PrefabRestaurantMouse(GameObject p) { Diner(p); }
	static void PrefabRestaurantOctopus(GameObject p) { Diner(p); }
	static void PrefabRestaurantParrot(GameObject p) { Diner(p); }
	static void PrefabRestaurantPig(GameObject p) { Diner(p); }
	static void PrefabRestaurantRaccoon(GameObject p) { Diner(p); }
	static void PrefabRestaurantSnake(GameObject p) { Diner(p); }
	static void PrefabRestaurantTiger(GameObject p) { Diner(p); }
}
