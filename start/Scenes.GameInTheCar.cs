using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// In the Car: the road with its line stripes, the dashboard GPS with its colours, the tree and sign containers;
	/// the stripe, tree and sign are prefabs the game instantiates (the rabbit and bird ones have their sprites);
	/// by the road the horn, a cloud, the sidewalk with its line and a hopping rabbit.
	/// </summary>
	static void TweakGameInTheCar()
	{
		GameInTheCar game = Find<GameInTheCar>();
		Object.DestroyImmediate(game.lineMask.gameObject);
		Object.DestroyImmediate(game.carTree.gameObject);
		Object.DestroyImmediate(game.carRoadSign.gameObject);
		game.lineMask = Resources.Load("Car/RoadLineMask", typeof(RoadLineMask)) as RoadLineMask;
		game.carTree = Resources.Load("Car/CarTree", typeof(CarTree)) as CarTree;
		game.carRoadSign = Resources.Load("Car/CarRoadSign", typeof(CarRoadSign)) as CarRoadSign;
		game.rabbitPrefab.gameObject.AddComponent<tk2dSprite>();
		game.birdPrefab.gameObject.AddComponent<tk2dSprite>();

		CarGPS gps = game.carGPS;
		gps.colorGrey = Color.grey;
		gps.colorYellow = Color.yellow;
		gps.colorWhite = Color.white;
		gps.colorGreen = Color.green;
		gps.colorBlue = Color.blue;
		gps.colorRed = Color.red;

		Engine.Build(() =>
		{
			CarChild(game, "Horn", new Vector3(0, -600, 0), typeof(Horn));
			CarChild(game, "Cloud", new Vector3(-300, 650, 0), typeof(Cloud));
			GameObject sidewalk = CarChild(game, "Sidewalk", new Vector3(0, -700, 0), typeof(Sidewalk), typeof(MeshRenderer));
			sidewalk.GetComponent<Renderer>().localBounds = new Bounds(Vector3.zero, new Vector3(2048, 100, 0));
			CarChild(sidewalk.transform, "SidewalkLine", new Vector3(-900, 0, 0), typeof(SidewalkLine), typeof(tk2dSprite));
			CarChild(game, "RabbitHopper", new Vector3(800, -500, 0), typeof(RabbitHopper));
		});
	}

	static GameObject CarChild(Component parent, string name, Vector3 at, params System.Type[] scripts)
	{
		GameObject child = new GameObject(name, scripts);
		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = at;
		return child;
	}

	/// <summary>Trees drive toward the car along the road.</summary>
	static void PrefabCarTree(GameObject prefab)
	{
		prefab.AddComponent<RoadsideObject>();
	}

	/// <summary>A sign is pressed on itself; it drives along the road, its number hidden until a highway sign shows one.</summary>
	static void PrefabCarRoadSign(GameObject prefab)
	{
		CarRoadSign sign = prefab.GetComponent<CarRoadSign>();
		prefab.AddComponent<RoadsideObject>();
		Object.DestroyImmediate(sign.uiItem.gameObject);
		sign.uiItem = prefab.GetComponent<tk2dUIItem>();
		sign.mask.name = "AnimalMask";
		sign.txtNumber.gameObject.SetActive(false);
	}
}
