/*
 * Sweeps the top wave back and forth forever. Each move flips direction first, so the first move
 * goes left. It targets a random x from 500 to 1299 from the parent's origin, negated for left, at
 * y 130, over 4 to 6 seconds, and its completion starts the next move.
 */
using UnityEngine;
using Holoville.HOTween;

public class BathTimeTopWave : MonoBehaviour 
{
	private string currentDirection = "right";

	void Start () 
	{
	
	}

	public void startWave()
	{
		moveWave();
	}

	private void moveWave()
	{
		if(currentDirection == "right")
		{
			currentDirection = "left";
		}
		else
		{
			currentDirection = "right";
		}
		
		int distance = Random.Range(500, 1300);
		
		if(currentDirection == "left")
		{
			distance = -distance;
		}
		
		Vector3 pos = new Vector3(distance, 130, 0);
		
		TweenParms tp = new TweenParms();
		tp.AutoKill(true);
		tp.Ease(EaseType.EaseInOutCubic);
		tp.Prop("localPosition", pos);
		tp.OnComplete(this.moveWave);
		float duration = Random.Range(4f, 6f);
		HOTween.To(this.transform, duration, tp);
	}
	
	private void handleTweenComplete(TweenEvent e)
	{
		moveWave();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
