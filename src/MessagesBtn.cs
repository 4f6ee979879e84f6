using UnityEngine;

public class MessagesBtn : MonoBehaviour {
    public GameObject notificationIcon;
    public tk2dTextMesh txtNumNotifications;

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// Shows the unread count as plain text and does not show or hide notificationIcon; callers
    /// must invoke this when the count changes.
    /// </summary>
    public void updateNumUnreadMessages() {
        txtNumNotifications.text = PushNotificationManager.getNumUnreadMessages().ToString();
    }

    // Update is called once per frame
    void Update () {
    
    }
}
