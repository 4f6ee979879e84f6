/*
 * Makes a wave line drift endlessly around the position captured in Start. Each 4 to 7 second
 * tween targets a fresh offset of -10 to 9 on x and y from that rest point, so drift never
 * accumulates.
 */
using UnityEngine;
using Holoville.HOTween;

public class BathTimeWaveLine : MonoBehaviour 
{
	private Vector3 startingPos;

	void Start () 
	{
		startingPos = transform.localPosition;
	}

	public void startWave()
	{
		tweenWave();
	} 

	public void tweenWave()
	{
		float duration = Random.Range(4f, 7f);
		int randX = Random.Range(-10, 10);
		int randY = Random.Range(-10, 10);
		Vector3 pos = new Vector3(startingPos.x + randX, startingPos.y + randY, startingPos.z);
		
		TweenParms tp = new TweenParms();
		tp.AutoKill(true);
		tp.Ease(EaseType.EaseInOutCubic);
		tp.Prop("localPosition", pos);
		tp.OnComplete(this.tweenWave);
		HOTween.To(this.transform, duration, tp);
	}
}
