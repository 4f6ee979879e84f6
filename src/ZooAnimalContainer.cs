/*
 * Holds one species' animals and acts on them as a group: it starts their celebration, reports
 * whether all of them are fed, and clears their glows.
 */
using UnityEngine;

public class ZooAnimalContainer : MonoBehaviour
{
	public ZooData currentZooData;
	public ZooAnimal[] zooAnimals;

	////////////
	/// START
	////////////
	private void Start()
	{
	}

	/////////////////////////
	/// MAKE ANIMALS CELEBRATE
	/////////////////////////
	public void makeAnimalCelebrate()
	{
		for (int i=0; i < zooAnimals.Length; i++)
		{
			ZooAnimal zooAnimal = zooAnimals[i];

			// Only active animals celebrate, which is one animal in easy and explore rounds.
			if (zooAnimal.gameObject.activeInHierarchy)
			{
				float delay = 0;
				if (currentZooData.DIFFICULTY == 2)
				{
					// Hard rounds stagger each animal by a random 0 to 1.5 s.
					delay = Random.Range(0, 1.5f);
				}

				zooAnimal.playCelebration(delay);
			}
		}
	}

	public bool allAnimalsHaveItems()
	{
		// Inactive animals are included, and an empty array returns true.
		for (int i=0; i < zooAnimals.Length; i++)
		{
			ZooAnimal zooAnimal = zooAnimals[i];
			
			if (zooAnimal.hasItem == false)
			{
				return false;
			}
		}
		
		return true;
	}

	public void disableAllGlows()
	{
		for (int i=0; i < zooAnimals.Length; i++)
		{
			ZooAnimal zooAnimal = zooAnimals[i];
			zooAnimal.disableGlow();
		}
	}

	/////////////
	/// UPDATE
	/////////////
	private void Update()
	{
	}
}
