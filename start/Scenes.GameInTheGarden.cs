using UnityEngine;

public static partial class Scenes
{
	/// <summary>The plot, flower, seed, packet and reward animal are prefabs the code instantiates; a seed's plot is set by its trigger.</summary>
	static readonly System.Type[] gardenPrefabs = { typeof(GardenDirt), typeof(GardenFlower), typeof(GardenSeed), typeof(GardenSeedPacket), typeof(GardenRewardItem) };

	static void PrepareGameInTheGarden()
	{
		Engine.NotFilled.UnionWith(gardenPrefabs);
	}

	/// <summary>
	/// In the Garden: the plots' and the packets' containers sit at the bottom edge (the code lays the plots out
	/// from 613 to 962 up, the packets at 230 up); the dragged seed and the reward animal are prefabs.
	/// </summary>
	static void TweakGameInTheGarden()
	{
		GameInTheGarden game = Find<GameInTheGarden>();
		game.dirtContainer.transform.localPosition = new Vector3(0, -768, 0);
		game.seedPacketContainer.transform.localPosition = new Vector3(0, -768, 0);
		game.dirtContainer.gardenDirt = Resources.Load("Garden/GardenDirt", typeof(GardenDirt)) as GardenDirt;
		game.seedPacketContainer.gardenSeedPacket = Resources.Load("Garden/GardenSeedPacket", typeof(GardenSeedPacket)) as GardenSeedPacket;
		game.gardenSeed = Resources.Load("Garden/GardenSeed", typeof(GardenSeed)) as GardenSeed;
		game.gardenRewardItem = Resources.Load("Garden/GardenRewardItem", typeof(GardenRewardItem)) as GardenRewardItem;
		Engine.NotFilled.ExceptWith(gardenPrefabs);
	}

	/// <summary>A plot: a trigger box a seed is dropped on, and its flower prefab.</summary>
	static void PrefabGardenDirt(GameObject prefab)
	{
		prefab.AddComponent<BoxCollider2D>().size = new Vector2(250, 250);
		prefab.GetComponent<GardenDirt>().gardenFlower = Resources.Load("Garden/GardenFlower", typeof(GardenFlower)) as GardenFlower;
	}

	/// <summary>The seed follows the pointer; its trigger finds the plot under it.</summary>
	static void PrefabGardenSeed(GameObject prefab)
	{
		prefab.AddComponent<BoxCollider2D>().isTrigger = true;
		prefab.AddComponent<Rigidbody2D>().isKinematic = true;
	}

	/// <summary>A packet is pressed to take a seed.</summary>
	static void PrefabGardenSeedPacket(GameObject prefab)
	{
		prefab.AddComponent<tk2dUIItem>();
	}

	/// <summary>The reward animals start hidden; the round's one is shown.</summary>
	static void PrefabGardenRewardItem(GameObject prefab)
	{
		GardenRewardItem item = prefab.GetComponent<GardenRewardItem>();
		foreach (Component c in new Component[] { item.bee, item.rabbit, item.penguin, item.raccoon, item.owl, item.kangaroo, item.bird, item.chicken }) c.gameObject.SetActive(false);
	}
}
