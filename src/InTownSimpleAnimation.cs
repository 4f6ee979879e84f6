using UnityEngine;

/// <summary>
/// Plays its sprite animation once every 3 to 6.5 seconds, a new random interval each time.
/// </summary>
public class InTownSimpleAnimation : MonoBehaviour {

	private tk2dSpriteAnimator animator;
	/// <summary>
	/// The inspector value is overwritten in Start, so it never takes effect.
	/// </summary>
	public float delayTimer = 10;

	// Use this for initialization
	void Start () {
		animator = GetComponent<tk2dSpriteAnimator>();
		resetTimer();
	}
	private void resetTimer(){
		delayTimer = Random.Range(3f, 6.5f);

	}

	// Update is called once per frame
	void Update () {
		if(delayTimer <= 0){
			resetTimer();
			animator.Play();
		}else{
			delayTimer -= Time.deltaTime;
		}
	}
}
