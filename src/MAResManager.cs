using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class MAResManager : MonoBehaviour 
{
	public static MAResManager instance = null;

	public bool bEnableCache=true;
	
	public List<GameData> imagesToLoad = new List<GameData>();
	[SerializeField] private bool __IsLoading;
	
	[SerializeField] private string imageCachePath = string.Empty;
	
	void Awake() 
	{
		if (instance != null) 
		{
			DestroyImmediate (this);
			return;
		}
		
		instance = this;
		__IsLoading = false;
		
		imageCachePath = Path.Combine(Application.persistentDataPath,"imagecache");
		if(!Directory.Exists (imageCachePath))
		{
			MADebug.Log("Creating ImageCacheDirectory : "+imageCachePath);
			try
			{
				Directory.CreateDirectory(imageCachePath);
			}
			catch(System.Exception)
			{
				MADebug.LogError("ImageCacheDirectory Creation Failed");
			}
		}
		else
		{
			MADebug.Log("ImageCacheDirectory already exists  : " + imageCachePath);	
		}
	}
	
	void OnDestroy()
	{
		if(instance == this)
		{
			instance = null;
		}
		StopAllCoroutines();
	}
	
	public void LoadImage(GameData gData)
	{
		imagesToLoad.Add (gData);
		if(!__IsLoading)
		{
			StartCoroutine(RoutineLoadImages());
		}
	}
	
	IEnumerator RoutineLoadImages()
	{
		__IsLoading = true;
		HashSet<GameData> failedImages = new HashSet<GameData>();
		while(imagesToLoad.Count > 0)
		{
			GameData gData = imagesToLoad[0];
			MADebug.Log("Loading Image from : "+gData.imageURL);
			gData.imageTexture = ReadTextureFromCache(gData.imageName);
			if(gData.imageTexture!=null)
			{
				MAAppManager.instance.ImageDownloaded(gData);		
				imagesToLoad.RemoveAt(0);
				MADebug.Log("Texture loaded from Cache "+gData.imageTexture.width +" x "+ gData.imageTexture.height);
				yield return new WaitForSeconds(0.2f);
			}
			else
			{
				WWW www = new WWW(gData.imageURL);
				yield return www;
				
				if(www.error == null)
				{
					gData.imageTexture = www.texture;
					
					//-------resize image if larger than nIMSize
					int IMSize = 512;
					#if UNITY_STANDALONE || UNITY_WEBPLAYER
					IMSize = 1024;
					#else
					IMSize = 512;
					#endif
					if(gData.imageTexture.width > IMSize)
					{
						TextureScale.Bilinear(gData.imageTexture,IMSize,IMSize);
					}
					
					MAAppManager.instance.ImageDownloaded(gData);	

					SaveTextureToCache(gData.imageName, gData.imageTexture);

					imagesToLoad.RemoveAt(0);
					www.Dispose();
					MADebug.Log("Image Download Sucessfull "+gData.imageTexture.width +" x "+ gData.imageTexture.height);
				}
				else
				{
					Debug.Log("Image Download Error: "+www.error);
					www.Dispose();
					if(failedImages.Add(gData))
						imagesToLoad.Add(gData);
					imagesToLoad.RemoveAt(0);
				}
			}
		}
		__IsLoading = false;
	}
	

	void SaveTextureToCache(string name, Texture2D tex)
	{
		if(bEnableCache)
		{
			byte[] bytes = tex.EncodeToPNG();
	#if !UNITY_WEBPLAYER
			string path = GetCacheFilePath(name);
			if(path == null)
			{
				Debug.LogError("Saving Image to cache Failed : invalid image name " + name);
				return;
			}
			try
			{
				File.WriteAllBytes(path,bytes);
			}
			catch (System.Exception e) 
			{
				Debug.LogError("Saving Image to cache Failed : " + e.ToString());
			}
	#endif
		}
	}

	Texture2D ReadTextureFromCache(string name)
	{
		if(bEnableCache)
		{
	#if !UNITY_WEBPLAYER
			string path = GetCacheFilePath(name);
			if(path != null && File.Exists (path))
			{
				byte[] bytes = null;
			
				try
				{
					bytes = File.ReadAllBytes (path);
				}
				catch(System.Exception e)
				{
					Debug.LogError("Saving Image to cache Failed : " + e.ToString());
				}
				if(bytes!=null)
				{
					Texture2D tex = new Texture2D(128,128);
					tex.LoadImage(bytes);
					return tex;
				}
			}
	#endif
		}
		return null;
	}

	private string GetCacheFilePath(string name)
	{
		if(string.IsNullOrEmpty(name))
			return null;
		try
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(imageCachePath) ? "." : imageCachePath);
			string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
			string path = Path.GetFullPath(Path.Combine(basePath, name));
			if(!path.StartsWith(prefix, System.StringComparison.Ordinal))
				return null;
			return path;
		}
		catch(System.Exception)
		{
			return null;
		}
	}
	
	public void SaveJsonString(string jsonStr)
  {
		
#if !UNITY_WEBPLAYER
		if(bEnableCache)
		{
	#if UNITY_EDITOR || UNITY_IPHONE
			MADebug.Log("SSSSSSSSSSaving Json to Cache");
	#endif

			try
			{
				File.WriteAllText(Path.Combine(imageCachePath,"jsoncachefile.txt"),jsonStr);
			}
			catch (System.Exception e) 
			{
				MADebug.LogError(e);
			}
		}
#endif
	}
	
	public string GetJsonFromCache()
    {
#if !UNITY_WEBPLAYER
		if(bEnableCache)
		{
			MADebug.Log("TTTTTTTTTTTTTTrying to load Json from Cache");
			try
			{
				string path = Path.Combine(imageCachePath,"jsoncachefile.txt");
				if(File.Exists (path))
				{
					
					return File.ReadAllText (path);
				}
			}
			catch(System.Exception e)
			{
				MADebug.LogError(e);
				return null;
			}
		}
#endif
		return null;
	}
}
