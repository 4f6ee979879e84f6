// Stand-in for Google Analytics v4 (GoogleAnalyticsV4): logs the session start/stop and each event.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	bool sessionStarted;

	public void StartSession()
	{
		sessionStarted = true;
		Debug.Log("GoogleAnalyticsV4 session start");
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GoogleAnalyticsV4 event: category=" + eventCategory + ", action=" + eventAction + ", label=" + eventLabel + ", value=" + value);
	}

	void OnApplicationQuit()
	{
		if (sessionStarted)
		{
			sessionStarted = false;
			Debug.Log("GoogleAnalyticsV4 session stop");
		}
	}
}
