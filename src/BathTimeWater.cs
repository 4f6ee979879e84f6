/*
 * Starts every wave at once. The four wave lines drift around their rest positions and the top
 * wave sweeps side to side, each in its own endless tween loop.
 */
using UnityEngine;

public class BathTimeWater : MonoBehaviour 
{
	public BathTimeAnimationContainer animationContainer;
	
	public tk2dSlicedSprite waterFront;
	public tk2dSprite waterBack;
	public BathTimeWaveLine waveBackLeft;
	public BathTimeWaveLine waveBackRight;
	public BathTimeWaveLine waveFrontLeft;
	public BathTimeWaveLine waveFrontRight;
	public BathTimeTopWave topWave;

	void Start () 
	{
	
	}

	public void startWaves()
	{
		waveBackLeft.startWave();
		waveBackRight.startWave();
		
		waveFrontLeft.startWave();
		waveFrontRight.startWave();
		
		topWave.startWave();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
