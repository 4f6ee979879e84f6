/*
 * Builds the kids-guide list by cloning the kidsGuideItem template for each entry of
 * KidsGuideContent.kidsGuideDictionary, stacking each clone below the previous one and sizing the
 * BG sprite to the total.
 */
using UnityEngine;

public class KidsGuideScroller : MonoBehaviour {

    public GameObject textContainer;
    public KidsGuideItem kidsGuideItem;
    public tk2dSlicedSprite BG;
    public float scrollerHeight;


	// Use this for initialization
	void Start () {
		
	}


    public void createContent() {
        float ypos = 0.0f;

        for (int i = 0; i < KidsGuideContent.kidsGuideDictionary.Count; i++) {
            KidsGuideData kidsGuideData = KidsGuideContent.kidsGuideDictionary[i];

            KidsGuideItem item = (KidsGuideItem)GameObject.Instantiate(kidsGuideItem);            
            item.transform.parent = this.textContainer.transform;
            item.transform.localPosition = new Vector3(0, ypos, 0);

            if (i == KidsGuideContent.kidsGuideDictionary.Count - 1) { item.isLastItem = true; }

            item.createItem(kidsGuideData);

            // itemHeight is negative, so ypos runs downward; items of height 900 and 800 sit at 0
            // and -900, and scrollerHeight becomes 1700.
            ypos += item.itemHeight;
        }

        scrollerHeight = -ypos;
        BG.dimensions = new Vector2(1900, scrollerHeight);

    }



	// Update is called once per frame
	void Update () {
	
	}
}
