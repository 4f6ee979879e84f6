using UnityEngine;

public class StickersTrashBtn : MonoBehaviour {
    public tk2dSprite icon;
    private tk2dSprite sprite;

    public bool showOpen;

	// Use this for initialization
	void Start () {
        sprite = icon.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
        // Enlarges the icon by 10% while showOpen is set; the scale is rewritten every frame, so
        // other scale changes on it do not last.
        if (showOpen) {
            sprite.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        } else {
            sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
	}
}
