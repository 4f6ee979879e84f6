using UnityEngine;

public static partial class Scenes
{
	/// <summary>The food's target animal is set by its trigger, not by the scene.</summary>
	static void PrepareGameAtTheZoo()
	{
		Engine.NotFilled.Add(typeof(ZooAnimal));
	}

	/// <summary>
	/// At the Zoo: the easy crate in the middle and the three hard crates in a row below; six animal containers,
	/// hidden until a round shows one, each holding as many animals as its hard round counts, the first one the
	/// single animal of the easy and explore rounds, with its bubble closed; the food and the fed-item icon are prefabs.
	/// </summary>
	static void TweakGameAtTheZoo()
	{
		GameAtTheZoo game = Find<GameAtTheZoo>();
		ZooCrates crates = game.zooCrates;
		crates.transform.localPosition = new Vector3(0, -500, 0);
		crates.zooCrate2.transform.localPosition = new Vector3(-400, 0, 0);
		crates.zooCrate4.transform.localPosition = new Vector3(400, 0, 0);

		ZooAnimalContainers containers = game.zooAnimalContainers;
		Object.DestroyImmediate(containers.currentContainer.gameObject);
		Animals(containers.monkeyContainer, "Monkey", 3);
		Animals(containers.batContainer, "Bat", 6);
		Animals(containers.bearContainer, "Bear", 5);
		Animals(containers.seaLionContainer, "SeaLion", 4);
		Animals(containers.turtleContainer, "Turtle", 5);
		Animals(containers.prairieDogContainer, "PrairieDog", 6);

		// Both are prefab references in the scene file, not objects of the scene.
		Object.DestroyImmediate(game.zooDragItem.gameObject);
		game.zooDragItem = Resources.Load("Zoo/ZooDragItem", typeof(ZooDragItem)) as ZooDragItem;
		Object.DestroyImmediate(game.uiItems.UIItem);
		game.uiItems.UIItem = ((tk2dSprite)Resources.Load("Zoo/UIItem", typeof(tk2dSprite))).gameObject;
	}

	/// <summary>A row of animals named as ZooAnimal and ZooDragItem look them up, each with a collider to drop food on, hidden until a round shows it.</summary>
	static void Animals(ZooAnimalContainer container, string name, int count)
	{
		container.zooAnimals = new ZooAnimal[count];
		Engine.Build(() =>
		{
			for (int i = 0; i < count; i++)
			{
				GameObject animal = new GameObject(name, typeof(ZooAnimal), typeof(BoxCollider2D));
				animal.transform.SetParent(container.transform, false);
				animal.transform.localPosition = new Vector3(-750 + i * 300, 150, 0);
				container.zooAnimals[i] = animal.GetComponent<ZooAnimal>();
			}
		});
		foreach (ZooAnimal animal in container.zooAnimals)
		{
			animal.zooBubble.currentDirection = "left";
			Object.DestroyImmediate(animal.zooBubble.currentAnimator.gameObject);
			foreach (Component c in new Component[] { animal.zooBubble, animal.zooBubble.animatorLeft, animal.zooBubble.animatorRight, animal.zooBubble.item, animal.zooBubble.txtNumItems }) c.gameObject.SetActive(false);
			animal.gameObject.SetActive(false);
		}
		container.zooAnimals[0].isSingleAnimal = true;
		container.gameObject.SetActive(false);
	}

	/// <summary>The food follows the pointer; its trigger finds the animal under it. Its three sprites start hidden.</summary>
	static void PrefabZooDragItem(GameObject prefab)
	{
		ZooDragItem item = prefab.GetComponent<ZooDragItem>();
		prefab.AddComponent<BoxCollider2D>().isTrigger = true;
		prefab.AddComponent<Rigidbody2D>().isKinematic = true;
		item.banana.gameObject.SetActive(false);
		item.carrot.gameObject.SetActive(false);
		item.fish.gameObject.SetActive(false);
	}
}
