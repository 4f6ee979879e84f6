/*
 * Picks this button's background sprite each frame from its type and isActive, so other code
 * changes the look just by setting isActive.
 */
using UnityEngine;

public class SortBtn : MonoBehaviour {

    public enum btnType {
        NewUnread,
        Heart,
    }

    public btnType currentBtnType;
    public tk2dSprite sprite;
    public bool isActive;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // NewUnread and Heart each use their own pair of active and inactive sprites. SetSprite
        // runs every frame, even when nothing has changed.
        switch(currentBtnType) {
            case btnType.NewUnread:
                if (isActive) {
                    sprite.SetSprite("btn_messages_sort_bg_active");
                } else {
                    sprite.SetSprite("btn_messages_sort_bg_inactive");
                }
                break;
            case btnType.Heart:
                if (isActive) {
                    sprite.SetSprite("btn_heart_bg_active");
                } else {
                    sprite.SetSprite("btn_heart_bg_inactive");
                }
                break;
                
        }
	}
}
