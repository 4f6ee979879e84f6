/*
 * Each time the object is enabled, downloads an image from fileURL. On success it turns on a
 * sprite built from the downloaded texture; on failure it shows the green background and the
 * message text instead. Either way it then tells the scene's FullMessageItem that loading has
 * finished.
 */
using UnityEngine;
using System.Collections;






public class FullMessageImageBox : MonoBehaviour
{

	public tk2dSpriteFromTexture spriteTexture;

	public tk2dSlicedSprite greenBG;
	public tk2dTextMesh txtMessage;

	// must set this when we create the object...
	public string fileURL = "";




	void Start()
	{
	}

	void OnEnable()
	{
		StartCoroutine(initDownload());
	}
	IEnumerator initDownload()
	{
		print(" ----------  INIT DOWNLOAD  ----------");



		print("CALLING SERVER AT: " + fileURL);



		WWW www = new WWW(fileURL);
		yield return www;

		if (www.error == null)
		{
			print("LOADED IMAGE: " + www.texture);

			handleImageDownloaded(www.texture);
		}
		else
		{
			print("ERROR: " + www.error);


			greenBG.gameObject.SetActive(true);
			txtMessage.gameObject.SetActive(true);
		}

		// show that we finished loading, whether or not the download succeeded...
		FullMessageItem fmi = FindObjectOfType(typeof(FullMessageItem)) as FullMessageItem;
		fmi.contentDownloadComplete();
	}

	void handleImageDownloaded(Texture2D texture)
	{
		spriteTexture.gameObject.SetActive(true);


		// The texture has to be assigned before ForceBuild, so that the sprite is rebuilt from the
		// new image.
		spriteTexture.texture = texture;
		spriteTexture.ForceBuild();
	}



	void Update()
	{
	}
}
