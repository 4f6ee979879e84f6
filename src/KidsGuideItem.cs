/*
 * Fills one kids-guide entry from a KidsGuideData record and lays its text out vertically.
 * createItem picks English or Spanish strings by PMGameData.CURRENT_LANGAUGE, hides the app block
 * when the record has no app, and sizes the click colliders of the URL links. It then calls
 * positionItems, which stacks the meshes downward from the item origin and returns a negative
 * height that is stored in itemHeight. isLastItem must be set before createItem, because
 * positionItems reads it to decide whether the separator line is shown.
 */
using UnityEngine;

public class KidsGuideItem : MonoBehaviour {

	public KidsGuideData KGD;
    public float itemHeight;

    public tk2dTextMesh titleTitleTXT;
    public tk2dTextMesh titleBodyTXT;
    public tk2dTextMesh targetAgeTitleTXT;
    public tk2dTextMesh targetAgeBodyTXT;
    public tk2dTextMesh learningGoalsTitleTXT;
    public tk2dTextMesh learningGoalsBodyTXT;
    public tk2dTextMesh websiteTitleTXT;
    public tk2dTextMesh websiteURLTXT;
    public CreditsTextLink websiteURL;
    public tk2dTextMesh appTitleTXT;
    public tk2dTextMesh appDescriptionTXT;
    public tk2dTextMesh appURLTXT;
    public CreditsTextLink appURL;
    public tk2dTextMesh appBodyTXT;
    public GameObject blackLine;
    public bool isLastItem = false;


	// Use this for initialization
	void Start () {
		
	}


    /// <summary>
    /// Text is assigned before any layout because every width and height used by setBoundingBox and
    /// positionItems is measured from each mesh's current text. The target age and the Android app
    /// URL are shared by both languages.
    /// </summary>
    public void createItem(KidsGuideData kidsGuideData) {
        KGD = kidsGuideData;

        if (PMGameData.CURRENT_LANGAUGE == "en") {
            titleTitleTXT.text = KGD.TITLE_TITLE_EN;
            titleBodyTXT.text = KGD.TITLE_BODY_EN;
            targetAgeTitleTXT.text = "Target age:";
            targetAgeBodyTXT.text = KGD.TARGET_AGE;
            learningGoalsTitleTXT.text = "Learning goals:";
            learningGoalsBodyTXT.text = KGD.LEARNING_GOALS_BODY_EN;
            websiteTitleTXT.text = "Website:";
            websiteURLTXT.text = KGD.WEBSITE_BODY_EN;
            websiteURL.URL = KGD.WEBSITE_URL_EN;

            if (KGD.HAS_APP) {
                appTitleTXT.text = "App:";
                appDescriptionTXT.text = KGD.APP_DESCRIPTION_EN;
                appURLTXT.text = KGD.APP_URL_ANDROID;
                appURL.URL = KGD.APP_URL_ANDROID;
                appBodyTXT.text = KGD.APP_BODY_EN;
            }
            else {
                appTitleTXT.gameObject.SetActive(false);
                appDescriptionTXT.gameObject.SetActive(false);
                appURL.gameObject.SetActive(false);
                appBodyTXT.gameObject.SetActive(false);
            }
        }
        if (PMGameData.CURRENT_LANGAUGE == "es") {
            titleTitleTXT.text = KGD.TITLE_TITLE_ES;
            titleBodyTXT.text = KGD.TITLE_BODY_ES;
            targetAgeTitleTXT.text = "Edad objetivo:";
            targetAgeBodyTXT.text = KGD.TARGET_AGE;
            learningGoalsTitleTXT.text = "Objetivos de aprendizaje:";
            learningGoalsBodyTXT.text = KGD.LEARNING_GOALS_BODY_ES;
            websiteTitleTXT.text = "Sitio web:";
            websiteURLTXT.text = KGD.WEBSITE_BODY_ES;
            websiteURL.URL = KGD.WEBSITE_URL_ES;

            if (KGD.HAS_APP) {
                appTitleTXT.text = "App:";
                appDescriptionTXT.text = KGD.APP_DESCRIPTION_ES;
                appURLTXT.text = KGD.APP_URL_ANDROID;
                appURL.URL = KGD.APP_URL_ANDROID;
                appBodyTXT.text = KGD.APP_BODY_ES;
            }
            else {
                appTitleTXT.gameObject.SetActive(false);
                appDescriptionTXT.gameObject.SetActive(false);
                appURL.gameObject.SetActive(false);
                appBodyTXT.gameObject.SetActive(false);
            }
        }
        
        // The website link's collider is sized on every call; the app link's collider only when
        // the record has an app.
        setBoundingBox(websiteURL, websiteURLTXT);
        if (KGD.HAS_APP) {
            setBoundingBox(appURL, appURLTXT);
        }
        itemHeight = positionItems();
    }





    /// <summary>
    /// Walks ypos downward from -20: each mesh is placed at ypos, then ypos drops by its measured
    /// height plus a gap, 20 between a heading and its body and 68 between sections. For example, a
    /// title 40 high puts the title body at -20 - 40 - 20 = -80. The returned value is the last
    /// ypos less 120 of trailing space, so it is negative and its size is the item's height.
    /// </summary>
    private float positionItems() {
        itemHeight = 0;
        float ypos = -20;

        titleTitleTXT.transform.localPosition = new Vector3(0, ypos, 0);
        ypos -= getTextHeight(this.titleTitleTXT);
        ypos -= 20.0f;

        titleBodyTXT.transform.localPosition = new Vector3(0, ypos, 0);
        ypos -= getTextHeight(this.titleBodyTXT);
        ypos -= (60.0f + 8.0f);

        targetAgeTitleTXT.transform.localPosition = new Vector3(0, ypos, 0);
        // The age value sits beside its label, 20 past the label's width and 15 lower, so only the
        // label's height advances ypos.
        targetAgeBodyTXT.transform.localPosition = new Vector3(getTextWidth(this.targetAgeTitleTXT)+20.0f, ypos-15.0f, 0);
        ypos -= getTextHeight(this.targetAgeTitleTXT);
        ypos -= (60.0f + 8.0f);

        learningGoalsTitleTXT.transform.localPosition = new Vector3(0, ypos, 0);
        ypos -= getTextHeight(this.learningGoalsTitleTXT);
        ypos -= 20.0f;

        learningGoalsBodyTXT.transform.localPosition = new Vector3(0, ypos, 0);
        ypos -= getTextHeight(this.learningGoalsBodyTXT);
        ypos -= (60.0f + 8.0f);

        websiteTitleTXT.transform.localPosition = new Vector3(0, ypos, 0);
        websiteURL.transform.localPosition = new Vector3(getTextWidth(this.websiteTitleTXT)+20.0f, ypos - 15.0f, 0);
        ypos -= getTextHeight(this.websiteTitleTXT);

        if (KGD.HAS_APP) {

            ypos -= (60.0f+8.0f);

            appTitleTXT.transform.localPosition = new Vector3(0, ypos, 0);
            appDescriptionTXT.transform.localPosition = new Vector3(getTextWidth(this.appTitleTXT)+20.0f, ypos-15.0f, 0);
            ypos -= getTextHeight(this.appTitleTXT);
            ypos -= 20.0f;

            appURL.transform.localPosition = new Vector3(0, ypos, 0);
            // The link object is moved, but the step is measured from the text of appURLTXT.
            ypos -= getTextHeight(this.appURLTXT);
            ypos -= 20.0f;

            appBodyTXT.transform.localPosition = new Vector3(0, ypos, 0);
            ypos -= getTextHeight(this.appBodyTXT);

            ypos -= 23.0f;
        }


        // On the final entry the separator is hidden; otherwise it is placed at the bottom of the
        // content, 850 across.
        if (isLastItem) { blackLine.gameObject.SetActive(false); }
        else { blackLine.transform.localPosition = new Vector3(850, ypos, 0); }


        ypos -= 120.0f;
        return ypos;
    }


    /// <summary>
    /// Extents are half the estimated bounds, so doubling gives the full width of the text as
    /// currently set.
    /// </summary>
    private float getTextWidth(tk2dTextMesh t) {
        return t.GetEstimatedMeshBoundsForString(t.text).extents.x * 2;
    }

    private float getTextHeight(tk2dTextMesh t) {
        return t.GetEstimatedMeshBoundsForString(t.text).extents.y * 2;
    }

    /// <summary>
    /// Makes the link's BoxCollider2D 60 wider than the text and 90 tall, with its x offset shifted
    /// so it overhangs 30 on each side. For text 200 wide: size 260 by 90, offset (100, -22),
    /// covering x from -30 to 230 relative to the link.
    /// </summary>
    private void setBoundingBox(CreditsTextLink ctr, tk2dTextMesh textMesh) {
        Vector2 size = new Vector2(getTextWidth(textMesh)+60.0f, 90.0f);
        BoxCollider2D boxCollider2D = ctr.GetComponent<BoxCollider2D>();
        boxCollider2D.size = size;
        boxCollider2D.offset = new Vector2(size.x/2-30.0f, -22.0f);
    }


	// Update is called once per frame
	void Update () {
	
	}
}
