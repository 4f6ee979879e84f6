/*
 * Plays the car honk whenever its UI item is pressed down, unless the GameInTheCar found at Start
 * has a pop-up open.
 */
using UnityEngine;
using Holoville.HOTween;

public class Horn : MonoBehaviour {
	
	private GameInTheCar gameInTheCar;
	
	private tk2dUIItem uiItem;

	// Use this for initialization
	private void Start() {
		uiItem = GetComponent<tk2dUIItem>();
		uiItem.OnDownUIItem += HandleOnDownUIItem;
		
		gameInTheCar = FindObjectOfType(typeof(GameInTheCar)) as GameInTheCar;
	}
	
	
	// Update is called once per frame
	private void Update() {
	
	}
	
	private void HandleOnDownUIItem(tk2dUIItem obj) {
			if (gameInTheCar.popUp != null) {
				return;
			}
			
			SoundManager.PlaySceneSound("honk","InTheCar");
	}
}
