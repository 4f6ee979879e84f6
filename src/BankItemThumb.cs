/*
 * Loads a sticker texture from Resources by name, builds a tk2d sprite from it and scales it
 * uniformly so its larger side fits 250 units. The scroll container calls initThumb on each new
 * thumb and cleanThumb when the page changes. The loaded flag pairs these two calls so each runs
 * once per load. Every frame, Update resizes the 2D collider to match the rendered bounds.
 */
using UnityEngine;

public class BankItemThumb : MonoBehaviour{
	public int ID;
	public string spriteName;
	private tk2dSprite sprite;
	public float spriteWidth;
	public float spriteHeight;
	private BoxCollider2D boxCollider;
	
	public Texture thumbTexture;
	public float scalePercent;
	public string textureName;
	private bool loaded;
	public bool doClean;

	public void initThumb()
	{
		// Repeat calls do nothing, and a thumb with no texture name is skipped without touching
		// its renderer.
		if (loaded || string.IsNullOrEmpty(textureName))
		{
			return;
		}

		loaded = true;
		thumbTexture = (Texture) Object.Instantiate(Resources.Load("Stickers/"+textureName));
		// Scale is reset before the build so the bounds read below give the unscaled size at one
		// pixel per unit.
		transform.localScale = Vector3.one;
		tk2dSpriteFromTexture spriteFromTexture = GetComponent<tk2dSpriteFromTexture>();
		spriteFromTexture.texture = thumbTexture;
		spriteFromTexture.anchor = tk2dBaseSprite.Anchor.MiddleCenter;
		spriteFromTexture.spriteCollectionSize.pixelsPerMeter = 1f;
		spriteFromTexture.ForceBuild();
		
		float currentThumbWidth = spriteFromTexture.GetComponent<Renderer>().bounds.size.x;
		float currentThumbHeight = spriteFromTexture.GetComponent<Renderer>().bounds.size.y;
		float targetThumbSize = 250;
		
		float scaleWidthPercent = targetThumbSize/GetComponent<Renderer>().bounds.size.x;
		float scaleHeightPercent = targetThumbSize/GetComponent<Renderer>().bounds.size.y;
		
		// The smaller ratio wins so both sides fit within 250; e.g. a 500 by 250 texture gives
		// ratios 0.5 and 1, so scale 0.5 yields 250 by 125.
		if(scaleWidthPercent < scaleHeightPercent)
		{
			transform.localScale = new Vector3(scaleWidthPercent,scaleWidthPercent,1f);
			scalePercent = scaleWidthPercent;
		}
		else
		{
			transform.localScale = new Vector3(scaleHeightPercent,scaleHeightPercent,1f);
			scalePercent = scaleHeightPercent;
		}
		
		spriteWidth = GetComponent<Renderer>().bounds.size.x;
		spriteHeight = GetComponent<Renderer>().bounds.size.y;
		
		GetComponent<MeshRenderer>().enabled = true;
	}

	public void cleanThumb()
	{
		if (!loaded)
		{
			return;
		}

		loaded = false;
		GetComponent<MeshRenderer>().enabled = false;
		StopAllCoroutines();

		if (thumbTexture != null)
		{
			Destroy(thumbTexture);
		}

		// The sprite's reference to the texture is dropped before UnloadUnusedAssets, so the
		// loaded asset can be freed; the GameObject itself is destroyed last.
		GetComponent<tk2dSpriteFromTexture>().texture = null;
		Resources.UnloadUnusedAssets();
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
		spriteWidth = GetComponent<Renderer>().bounds.size.x;
		spriteHeight = GetComponent<Renderer>().bounds.size.y;
		boxCollider = GetComponent<BoxCollider2D>();
		// Bounds are in world size, so dividing by local scale gives the collider size in local
		// units to match the visible sprite.
		boxCollider.size = new Vector2(spriteWidth/transform.localScale.x,spriteHeight/(transform.localScale.y));
	}
}
