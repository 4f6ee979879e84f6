/*
 * Picks the container for a round's animal type, shows it and activates its animals: one animal in
 * easy and explore rounds, all of them in hard. hideAllAnimals undoes this at round end and needs
 * initAnimals to have set currentContainer first.
 */
using UnityEngine;

public class ZooAnimalContainers : MonoBehaviour
{
	public ZooData currentZooData;
	public ZooAnimalContainer currentContainer;

	public ZooAnimalContainer batContainer;
	public ZooAnimalContainer bearContainer;
	public ZooAnimalContainer monkeyContainer;
	public ZooAnimalContainer prairieDogContainer;
	public ZooAnimalContainer seaLionContainer;
	public ZooAnimalContainer turtleContainer;

	////////////
	/// START
	////////////
	private void Start()
	{
	}

	public void initAnimals(ZooData zooData)
	{
		currentZooData = zooData;

		// An unmatched type leaves currentContainer as it was.
		switch(currentZooData.ANIMAL_TYPE)
		{
		case "bat":
			currentContainer = batContainer;
			break;
			
		case "bear":
			currentContainer = bearContainer;
			break;
			
		case "monkey":
			currentContainer = monkeyContainer;
			break;
			
		case "prairie_dog":
			currentContainer = prairieDogContainer;
			break;
			
		case "sea_lion":
			currentContainer = seaLionContainer;
			break;
			
		case "turtle":
			currentContainer = turtleContainer;
			break;
		}
		
		currentContainer.currentZooData = currentZooData;
		currentContainer.gameObject.SetActive(true);

		// EASY & EXPLORE
		if (currentZooData.DIFFICULTY == 1 ||
		    currentZooData.DIFFICULTY == 3)
		{
			// GET THE SINGLE ANIMAL
			int singleAnimalNum = 0;
			// The last animal flagged isSingleAnimal wins; if none is flagged, index 0 is used.
			for (int i=0; i < currentContainer.zooAnimals.Length; i++)
			{
				ZooAnimal zooAnimal = currentContainer.zooAnimals[i];
				if (zooAnimal.isSingleAnimal)
				{
					singleAnimalNum = i;
				}
			}

			ZooAnimal animal = currentContainer.zooAnimals[singleAnimalNum];
			animal.gameObject.SetActive(true);
			// Activating first lets OnEnable reset the animal before initAnimal applies the round
			// data.
			animal.initAnimal(currentZooData);
		}

		// HARD
		if (currentZooData.DIFFICULTY == 2)
		{
			// Every animal is activated so that allAnimalsHaveItems covers the whole container.
			for (int i=0; i < currentContainer.zooAnimals.Length; i++)
			{
				ZooAnimal zooAnimal = currentContainer.zooAnimals[i];
				zooAnimal.gameObject.SetActive(true);
			}
		}
	}

	public void hideAllAnimals()
	{
		for (int i=0; i < currentContainer.zooAnimals.Length; i++)
		{
			ZooAnimal zooAnimal = currentContainer.zooAnimals[i];
			zooAnimal.gameObject.SetActive(false);
		}

		currentContainer.gameObject.SetActive(false);
	}

	/////////////
	/// UPDATE
	/////////////
	private void Update()
	{
	}
}
