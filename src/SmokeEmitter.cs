/*
 * Plays a puff of smoke made of several SmokeParticle objects. showSmoke restarts each particle's
 * show tweens, and Update polls the particles every frame. Once all of them report showing, it
 * notifies the current game once and starts hiding them. Once all report that their hide has
 * finished, it resets and sends a completion notice. The game that is notified depends on
 * PMGameData.CURRENT_SCENE_INDEX, and scenes other than the party and playground games get no
 * notice.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class SmokeEmitter : MonoBehaviour 
{
	public List<SmokeParticle> particlesArray = new List<SmokeParticle>();
	public bool isRunning;
	public bool smokeIsShowing;
	
	public EaseType currentEaseType = EaseType.EaseInOutCubic;
	public float currentTweenTime = 1f;
	
	void Start() 
	{
	}
	
	/// <summary>
	/// Call this before the first showSmoke, while the particles are at full size; after a reset
	/// they sit at zero scale and would record that instead.
	/// </summary>
	public void lockParticleValues()
	{
		for( int i = 0; i < this.particlesArray.Count; i++ )
		{
			SmokeParticle particle = this.particlesArray[i];
			particle.lockValues();
		}
	}
	
	
	public void reset()
	{
		this.gameObject.SetActive(false);
		this.isRunning = false;
		this.smokeIsShowing = false;
		for( int i = 0; i < this.particlesArray.Count; i++ )
		{
			SmokeParticle particle = this.particlesArray[i];
			particle.reset();
		}
	}
	
	public void showSmoke()
	{
		// Resetting first returns each particle to zero scale and a new random rotation, so a puff
		// started mid-animation restarts from the beginning.
		this.reset();
		this.gameObject.SetActive(true);
		this.isRunning = true;
		for( int i = 0; i < this.particlesArray.Count; i++ )
		{
			SmokeParticle particle = this.particlesArray[i];
			particle.show(this.currentTweenTime, this.currentEaseType);
		}
	}
	
	public void hideSmoke()
	{
		for( int i = 0; i < this.particlesArray.Count; i++ )
		{
			SmokeParticle particle = this.particlesArray[i];
			particle.hide();
		}
	}
	
	private void dispatchSmokeShowing()
	{
		switch(PMGameData.CURRENT_SCENE_INDEX)
		{
			case PMGameData.GAME_AT_A_PARTY: //GameAtAParty
				GameAtAParty gb = FindObjectOfType(typeof(GameAtAParty)) as GameAtAParty;
				gb.partyRoundsContainer.currentPartyRound.handleSmokeIsShowing();
				break;
			
			case PMGameData.GAME_PLAYGROUND: //GamePlayground
				GamePlayground gp = FindObjectOfType(typeof(GamePlayground)) as GamePlayground;
				gp.scroller.answerItem.handleSmokeShowing();
				break;
		}
	}
	
	private void dispatchSmokeComplete()
	{
		switch(PMGameData.CURRENT_SCENE_INDEX)
		{
			case PMGameData.GAME_AT_A_PARTY: //GameAtAParty
				GameAtAParty gb = FindObjectOfType(typeof(GameAtAParty)) as GameAtAParty;
				gb.partyRoundsContainer.currentPartyRound.handleSmokeComplete();
				break;
			
			case PMGameData.GAME_PLAYGROUND: //GamePlayground
				GamePlayground gp = FindObjectOfType(typeof(GamePlayground)) as GamePlayground;
				gp.scroller.answerItem.handleSmokeComplete();
				break;
		}
	}
	
	void Update()
	{
		if(this.isRunning)
		{
			int particleCount = this.particlesArray.Count;
			int smokeShowingCount = 0;
			int smokeCompleteCount = 0;
			for( int i = 0; i < this.particlesArray.Count; i++ )
			{
				SmokeParticle particle = this.particlesArray[i];
				
				if(particle.smokeIsShowing){ smokeShowingCount ++; }
				if(particle.smokeAnimationCompleted){ smokeCompleteCount ++; }
			}
			
			// The emitter's own smokeIsShowing flag makes this fire only once per puff, even
			// though the particle flags stay true. With an empty particle list both counts equal
			// zero, so the first Update sends both notices.
			if(smokeShowingCount == particleCount && !this.smokeIsShowing)
			{
				this.smokeIsShowing = true;
				dispatchSmokeShowing();
				this.hideSmoke();
			}
			
			if(smokeCompleteCount == particleCount)
			{
				// The completion notice goes out after the reset, so all flags are already cleared
				// when the game reacts.
				this.reset();
				this.isRunning = false;
				dispatchSmokeComplete();
			}
		}
	}
}
