/*
 * On Awake, registers a handler that sends each received Parse push payload, together with the
 * current Unity activity, to a static method on an Android Java helper class.
 */
using UnityEngine;
using Parse;

public class PushBehaviour : MonoBehaviour
{
    void Awake()
    {
        ParsePush.ParsePushNotificationReceived += (sender, args) => {
            AndroidJavaClass parsePlugin = new AndroidJavaClass("com.parse.ParsePushUnityHelper");
            AndroidJavaClass unity3Dplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject unityActivity = unity3Dplayer.GetStatic<AndroidJavaObject>("currentActivity");
            parsePlugin.CallStatic("handleParsePushNotificationReceived", unityActivity, args.StringPayload);
        };
    }
}
