// Stand-in for the Facebook SDK: FB (Init, Login, IsLoggedIn, Feed) and FBResult; the stand-in user signs in and posts.
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	internal FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}

public static class FB
{
	static bool initialized;
	static int posts;

	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		Debug.Log("FB.Init");
		initialized = true;
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		Debug.Log("FB.Login(" + scope + ")");
		// Signs in at once, with no dialog, whenever Init has run.
		IsLoggedIn = initialized;
		callback?.Invoke(IsLoggedIn ? new FBResult("{\"user_id\":\"1\",\"access_token\":\"stand-in\"}", null) : new FBResult("", "FB.Init was not called"));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Debug.Log("FB.Feed(link=" + link + ", name=" + linkName + ", caption=" + linkCaption + ", description=" + linkDescription + ", picture=" + picture + ")");
		// Answers with a made-up post id; nothing is shown or posted.
		callback?.Invoke(IsLoggedIn ? new FBResult("{\"id\":\"post_" + ++posts + "\"}", null) : new FBResult("", "not logged in"));
	}
}
