using UnityEngine;

public static partial class Scenes
{
	/// <summary>The tile is a prefab the tray instantiates; the held tile and a tile's building are set by the code.</summary>
	static void PrepareGameInTown()
	{
		Engine.NotFilled.UnionWith(new[] { typeof(InTownItem), typeof(InTownBuilding) });
	}

	/// <summary>The twelve buildings along the town, left to right, each with its own sign.</summary>
	static readonly string[][] TOWN =
	{
		new[] { "GroceryStore", "groceries" }, new[] { "PostOffice", "post_office" }, new[] { "BusStop", "bus_stop" },
		new[] { "Hospital", "hospital" }, new[] { "IceCreamTruck", "ice_cream" }, new[] { "Bank", "bank" },
		new[] { "Library", "library" }, new[] { "FireStation", "fire_station" }, new[] { "ToyStore", "toy_store" },
		new[] { "School", "school" }, new[] { "Laundromat", "laundromat" }, new[] { "GasStation", "gas_station" },
	};

	/// <summary>
	/// In Town: the town strip (15456 wide, scrolled from the screen's left edge) holds the buildings 1280 apart,
	/// each a trigger box named as the rounds name it, with its sign, first letter and the letter's mask above the
	/// door, a dog and a waving flag; the tray of tiles sits below y -454, hidden 314 down until a level shows it.
	/// </summary>
	static void TweakGameInTown()
	{
		GameInTown game = Find<GameInTown>();
		Transform anchor = new GameObject("LowerLeftAnchor", typeof(tk2dCameraAnchor)).transform;
		anchor.SetParent(game.transform, false);
		InTownScroller town = game.townScroller;
		town.transform.SetParent(anchor, false);
		town.buildingsArray = new InTownBuilding[TOWN.Length];
		Engine.Build(() =>
		{
			for (int i = 0; i < TOWN.Length; i++)
			{
				GameObject go = new GameObject(TOWN[i][0], typeof(InTownBuilding), typeof(BoxCollider2D));
				go.transform.SetParent(town.transform, false);
				go.transform.localPosition = new Vector3(640 + i * 1280, 1000, 0);
				town.buildingsArray[i] = go.GetComponent<InTownBuilding>();
			}
			new GameObject("Dog", typeof(InTownDog)).transform.SetParent(town.transform, false);
			new GameObject("Flag", typeof(InTownSimpleAnimation)).transform.SetParent(town.transform, false);
		});
		foreach (InTownBuilding building in town.buildingsArray)
		{
			BoxCollider2D box = building.GetComponent<BoxCollider2D>();
			box.size = new Vector2(700, 600);
			box.isTrigger = true;
			string sign = TOWN[System.Array.FindIndex(TOWN, b => b[0] == building.name)][1];
			building.sign.SetSprite("in_town_sign_" + sign);
			building.sign.transform.localPosition = new Vector3(0, 200, 0);
			building.letter.SetSprite("in_town_letter_" + sign[0]);
			building.letter.transform.localPosition = building.letterMasker.transform.localPosition = new Vector3(-100, 200, 0);
			building.letter.color = new Color(0.2f, 0.4f, 0.9f);
		}
		town.transform.Find("Dog").localPosition = new Vector3(2000, 800, 0);
		town.transform.Find("Flag").localPosition = new Vector3(9000, 1300, 0);
		InTownBird bird = game.bird;
		bird.transform.SetParent(town.transform, false);
		bird.pos1 = bird.transform.localPosition = new Vector3(300, 1400, 0);
		bird.pos2 = new Vector3(500, 1450, 0);
		bird.pos3 = new Vector3(700, 1400, 0);
		bird.pos4 = new Vector3(900, 1450, 0);
		bird.pos5 = new Vector3(1100, 1400, 0);

		InTownItemUI tray = game.itemUI;
		tray.transform.SetParent(anchor, false);
		tray.transform.localPosition = new Vector3(0, -314, 0);
		tray.gameObject.AddComponent<MouseDirectionFinder_Angle>();
		tray.inTownItem = Resources.Load("InTown/InTownItem", typeof(InTownItem)) as InTownItem;
	}

	/// <summary>A tile: a sign-sized sprite whose trigger box finds the building under it; letters are tinted in the tray.</summary>
	static void PrefabInTownItem(GameObject prefab)
	{
		prefab.GetComponent<Renderer>().localBounds = new Bounds(Vector3.zero, new Vector3(240, 160, 0));
		prefab.GetComponent<BoxCollider2D>().isTrigger = true;
		prefab.AddComponent<Rigidbody2D>().isKinematic = true;
		prefab.GetComponent<InTownItem>().letterUIColor = new Color(0.3f, 0.3f, 0.3f);
	}
}
