using UnityEngine;
using System.Collections.Generic;

public class ConfettiEmitter : MonoBehaviour {
	int numParticles = 200;
	List <ConfettiParticle> particlesArray = new List<ConfettiParticle> ();

	void Start () {
	}
	
	/// <summary>
	/// Each call adds another 200 particles to the list; checkForComplete reads every particle in it.
	/// </summary>
	public void createConfetti () {
		for (int i = 0; i < numParticles; i++) {
			ConfettiParticle confetti = (ConfettiParticle)Instantiate(Resources.Load("Confetti/ConfettiParticle",typeof(ConfettiParticle)));
			confetti.emitter = this;
			confetti.transform.parent = this.transform;
			particlesArray.Add(confetti);
		}
	}
	
	/// <summary>
	/// Called by each particle as its fall ends; only when no particle in the list is still falling
	/// does the completion run.
	/// </summary>
	public void checkForComplete () {
		for (int i = 0; i < particlesArray.Count; i++) {
			ConfettiParticle confetti = particlesArray[i];
			if (confetti.isFalling == true) {
				return;
			}
		}
		
		allConfettiHasFallen ();
	}
	
	/// <summary>
	/// Only the party scene reacts to finished confetti; the other scenes ignore it.
	/// </summary>
	public void allConfettiHasFallen () {
		switch (PMGameData.CURRENT_SCENE_INDEX) {
		case PMGameData.SCENE_INDEX_BATH_TIME:
				break;
		case PMGameData.SCENE_INDEX_AT_THE_ZOO:
				break;
		case PMGameData.SCENE_INDEX_PLAYGROUND:
				break;
		case PMGameData.SCENE_INDEX_AT_A_PARTY:
			GameAtAParty gameAtAParty = (GameAtAParty)FindObjectOfType(typeof(GameAtAParty));
			gameAtAParty.handleConfettiComplete();
				break;
		case PMGameData.SCENE_INDEX_PLAYTIME:
				break;
		case PMGameData.SCENE_INDEX_GROCERY_STORE:
				break;
		case PMGameData.SCENE_INDEX_LIBRARY:
				break;
		case PMGameData.SCENE_INDEX_IN_THE_GARDEN:
				break;
		case PMGameData.SCENE_INDEX_ON_A_BUS_OR_TRAIN:
				break;
		case PMGameData.SCENE_INDEX_KITCHEN:
				break;
		case PMGameData.SCENE_INDEX_IN_THE_CAR:
				break;
		case PMGameData.SCENE_INDEX_IN_TOWN:
				break;
		case PMGameData.SCENE_INDEX_RESTAURANT:
				break;
		case PMGameData.SCENE_INDEX_STICKERS:
				break;
		}
	}
	
	void Update () {
	}
}
