/*
 * Places a roadside tree on the left or right of the road and animates it: it starts small at a
 * hidden point, grows while moving to a start point, then slides to an end point and destroys
 * itself. initTree must run first, because it fills the current scale and position vectors that
 * showTree and moveTree tween to.
 */
using UnityEngine;
using Holoville.HOTween;

public class CarTree : MonoBehaviour {
	public tk2dSprite sprite;
	public Vector3 currentScaleStart;
	public Vector3 currentScaleEnd;
	
	public Vector3 currentPosHide;
	public Vector3 currentPosStart;
	public Vector3 currentPosEnd;
	
	public string roadSide = string.Empty;
	
	private Vector3 scaleStart = new Vector3(0.05f, 0.05f, 1f);
	private Vector3 scaleEnd = new Vector3(1f, 1f, 1f);
	private Vector3 posHideLeft = new Vector3(38, 810, 1002);
	private Vector3 posStartLeft = new Vector3(-90, 882, 1002);
	private Vector3 posEndLeft = new Vector3(-1815, 540, 5);
	private Vector3 posHideRight = new Vector3(235, 810, 1002);
	private Vector3 posStartRight = new Vector3(360, 882, 1002);
	private Vector3 posEndRight = new Vector3(1814, 240, 5);

	private void Start() {
	
	}
	
	public void initTree(string sideOfRoad = "") {
		sprite = GetComponent<tk2dSprite>();
		
		// An empty side picks left or right with even odds, since Random.Range(0, 2) returns 0 or
		// 1.
		if (sideOfRoad == string.Empty) {
			int r = Random.Range(0, 2);
			if (r == 1) {
				sideOfRoad = "left";
			}else{
				sideOfRoad = "right";
			}
		}
		
		roadSide = sideOfRoad;
		
		currentScaleStart = scaleStart;
		currentScaleEnd = scaleEnd;
		
		switch(roadSide) {
			case "left":
				currentPosHide = posHideLeft;
				currentPosStart = posStartLeft;
				currentPosEnd = posEndLeft;
				break;
			
			case "right":
				currentPosHide = posHideRight;
				currentPosStart = posStartRight;
				currentPosEnd = posEndRight;
				break;
		}
		
		transform.localScale = currentScaleStart;
		transform.localPosition = currentPosHide;
		
		// A RoadsideObject on the same object gets the side, the start point and a side move of -4
		// for left or 2 otherwise.
		RoadsideObject road = GetComponent<RoadsideObject>();
		if (road) {
			road.roadSide = roadSide;
			road.startPosition = currentPosStart;
			if (roadSide == "left") {
				road.sideMove = -4f;
			}else{
				road.sideMove = 2f;
			}
		}
	}
	
	public void showTree(float showTime, float moveTime) {
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInOutSine);
		parms.Prop("localScale", currentScaleEnd);

		// Scale grows across both phases, while position reaches the start point after showTime
		// alone and then hands moveTime to moveTree.
		float rTime = showTime+moveTime;
		HOTween.To(transform, rTime, parms);

		parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseOutSine);
		parms.Prop("localPosition", currentPosStart);
		parms.OnComplete(moveTree, new object[]{moveTime});
		HOTween.To(transform, showTime, parms);
	}
	
	public void moveTree (TweenEvent e) {
		// Sets z to 5, the end points' depth, before the final slide.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 5);
		float tTime = (float)e.parms[0];
		
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Ease(EaseType.EaseInSine);
		parms.Prop("localPosition", currentPosEnd);
		parms.OnComplete(handleTweenComplete);
		HOTween.To(transform, tTime, parms);
	}
	
	void handleTweenComplete(TweenEvent e) {
		Destroy(gameObject);
	}
	
	private void Update() {
	
	}
}
