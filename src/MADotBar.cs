/*
 * Draws a row of page dots for a scrolling grid and moves a highlight dot to the page in view.
 */
using UnityEngine;

public class MADotBar : MonoBehaviour 
{
	public GameObject prefabDotBG;
	public GameObject prefabDotFG;
	public UIScrollView targetScrollView;
	public UIGrid targetGrid;
	public int numItemsToIgnore = 0;
	public Vector3 deltaPos;
	[SerializeField]
	float relaxation = 20f;

    public float _width;
    public Vector3 _leftPivot;
    [SerializeField]
    bool bCreated = false;
    [SerializeField]
    int __NumDots = 0;
    [SerializeField]
    int __currIndex;
    public Transform transFrontDot;

    /// <summary>
    /// Call after the grid is filled, since the dot count comes from its children at that moment.
    /// For example, 5 dots with deltaPos.x 20 give width 80, pivot -40, and dots at -40, -20, 0, 20
    /// and 40.
    /// </summary>
    public void CreateDotBar()
    {
        __NumDots = targetGrid.transform.childCount - numItemsToIgnore;
        _width = (__NumDots - 1) * deltaPos.x;
		_leftPivot = new Vector3(-_width/2.0f, 0, 0);

		for (int i = 0; i < __NumDots; i++) 
		{
			GameObject go = (GameObject) GameObject.Instantiate(prefabDotBG);
			go.transform.parent = transform;
			go.transform.localScale = Vector3.one;
			Vector3 newPos = _leftPivot + i*deltaPos;
			go.transform.localPosition = newPos;
		}

		GameObject go2 = (GameObject) GameObject.Instantiate(prefabDotFG);
		go2.transform.parent = transform;
		go2.transform.localScale = Vector3.one;
		go2.transform.localPosition = _leftPivot;
        transFrontDot = go2.transform;
        bCreated = true;
        enabled = true;
    }

    void FixedUpdate()
    {
        if (bCreated)
        {
		    // Cell width 300, offset -580 and relaxation 20 give (580+20)/300 = 2, the third dot.
		    __currIndex = (int)((Mathf.Abs(targetScrollView.transform.localPosition.x) + relaxation)/targetGrid.cellWidth);
		    transFrontDot.localPosition = _leftPivot + __currIndex * deltaPos;
        }
    }

}
