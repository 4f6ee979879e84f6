/*
 * Repeats the child "SidewalkLine" to the right every lineGap units, copying each new line from
 * the previous one, until a copy passes this sidewalk's right edge; that last copy is destroyed.
 */
using UnityEngine;

public class Sidewalk : MonoBehaviour {

	public float lineGap = 500;

	// Use this for initialization
	void Start () {
		Transform sidewalkLineTransform = transform.Find("SidewalkLine");
		if(sidewalkLineTransform == null){
			print("Sidewalk line not found!");
			return;
		}
		GameObject sidewalkLine = sidewalkLineTransform.gameObject;
		bool isNotComplete = false;
		// lineGap must be positive, or the copies never pass the edge and the loop never ends.
		while(!isNotComplete){
			GameObject lineClone = Instantiate(sidewalkLine) as GameObject;
			lineClone.transform.parent = transform;
			lineClone.transform.position = sidewalkLine.transform.position;
			lineClone.transform.position += new Vector3(lineGap,0,0);
			
			sidewalkLine = lineClone;
			if(lineClone.GetComponent<Renderer>().bounds.max.x > GetComponent<Renderer>().bounds.max.x){
				Destroy(lineClone.gameObject);
				isNotComplete = true;
			}
		}
	}
}
