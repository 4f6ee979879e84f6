/*
 * Builds the more-apps layout from parsed game data. Featured entries go into a grid, either one
 * per cell or grouped onto pages. Small icons are placed in a column grid, and the bottom bar
 * follows the last row. After parsing, OnFinishedParsing shifts the layout up when there are no
 * featured entries. OptimizeGUITransforms starts a coroutine that scales two containers by the
 * ratio of screen aspect to reference aspect.
 */
using UnityEngine;
using System.Collections;

public class MALayoutMgr : MonoBehaviour 
{
	public UIGrid parentFeaturedItem;
	public MAFeaturedItem prefabFeaturedItem;
	
	public Transform  parentNormalItem;
	public MASmallIconItem prefebNormalItem;
	public int numColumnSmallIcons=3;
	public Transform transRefNormalItem;
	public Vector3 deltaPosNormalItem;
	public Transform transNoFeaturedItem;
	
	public Transform BotBar;
	
	//--------Scaling fix ------------------
	public Transform hzScalingFix;
	public Transform vertScalingFix;

	[SerializeField] private float __scWidth;
	[SerializeField] private float __scHeight;

	public float refAspectRatio = 1.0f;
	public float targetAspectRatio = 1.0f;
	/// <summary>
	/// This is the target aspect divided by refAspectRatio, snapped to 1 when it is within 0.0001
	/// of 1.
	/// </summary>
	[SerializeField] private float __deltaScalingFix;
	private bool __bFixNoFeaturedItemLayoutOnEnable;
	private bool __bOptimizeGUITransOnEnable;

	[SerializeField] private MADotBar hzDotBar;
	public GameObject loadingCircle;
	
	
	//-----------------------TabletLayout------------------------------------
	public bool bUseTabletLayout=false;
	public bool bUseYUpdateLogic;
	public GameObject prefabFeaturedPItem;
	public Vector3 deltaFeaturedSubItem;
	public int numFeaturedMaxSubItems = 3;
	/// <summary>
	/// This is the tablet page that currently receives featured items. A new page is created once
	/// this one holds numFeaturedMaxSubItems children.
	/// </summary>
	public Transform lastActiveFeaturedParent;
	
	public void AddFeaturedItem(GameData data)
	{
		GameObject go = (GameObject)Instantiate(prefabFeaturedItem.gameObject);
		MAFeaturedItem fItem = go.GetComponent<MAFeaturedItem>();
		fItem.title.text = data.name;
		fItem.icon.mainTexture = data.imageTexture;
		fItem.desc.text = data.desc;
		
		int cc = 0;
		PlatformType appPrimaryPType=PlatformType.None;
		if(MAAppManager.instance.bTablet )
		{
			appPrimaryPType = PlatformType.android_tablet;
		}
		else
		{
			appPrimaryPType = PlatformType.android_phone;
		}
		
		foreach(PlatformType pType in data.dicButtons.Keys)
		{
			// At most six buttons are filled. The item's buttons array must have at least that
			// many entries, or at least as many as there are platforms.
			if(cc >= 6)
			{
				Debug.LogWarning("Number of platform buttons > 2 ?? (Ignoring buttons after 2)");
				break;
			}
			fItem.buttons[cc].url = data.dicButtons[pType].storeLink;
			fItem.buttons[cc].transform.GetChild(0).GetComponent<UILabel>().text = data.dicButtons[pType].type.ToString();
			fItem.buttons[cc].gameObject.SetActive(true);
			
			// The first platform sets the default link, and the one matching this device (tablet
			// or phone) overrides it. The result therefore depends on the dictionary's enumeration
			// order.
			if(cc==0 || pType==appPrimaryPType)
			{
				fItem.defaultUrl.url = data.dicButtons[pType].storeLink;
			}
			cc ++;
		}
		#region Hz layout
		if(bUseTabletLayout)
		{
			if(lastActiveFeaturedParent == null || lastActiveFeaturedParent.childCount >= numFeaturedMaxSubItems)
			{
				lastActiveFeaturedParent = ((GameObject)Instantiate(prefabFeaturedPItem)).transform;
				lastActiveFeaturedParent.name = parentFeaturedItem.transform.childCount+"fpit";
				lastActiveFeaturedParent.parent = parentFeaturedItem.transform;
				lastActiveFeaturedParent.localScale = Vector3.one;
				lastActiveFeaturedParent.localPosition = Vector3.zero;
			}
			int num = lastActiveFeaturedParent.childCount;
			Vector3 v = Vector3.zero;
			go.name = num+"fit";
			go.transform.parent = lastActiveFeaturedParent;
			go.transform.localScale = prefabFeaturedItem.transform.localScale;
			if(bUseYUpdateLogic)
			{
				// This is a 2x2 layout. Index 0 goes to (+x,+y), 1 to (+x,-y), 2 to (-x,+y) and 3
				// to (-x,-y).
				if(num<2)
				{
					v.x = deltaFeaturedSubItem.x;
				}
				else
				{
					v.x = -deltaFeaturedSubItem.x;
				}
				if(num % 2==0)
				{
					v.y = deltaFeaturedSubItem.y;
				}
				else
				{
					v.y = -deltaFeaturedSubItem.y;
				}
			}
			else
			{
				// Items form a row centred on the page. With 3 items per page and dx = 100,
				// indices 0, 1 and 2 land at -100, 0 and 100.
				v.x = (deltaFeaturedSubItem.x * num) - (deltaFeaturedSubItem.x * (numFeaturedMaxSubItems - 1) / 2.0f);
			}
			
			go.transform.localPosition = v;
			parentFeaturedItem.repositionNow = true;
		}
		#endregion
		#region normal layout
		else
		{
			int num = parentFeaturedItem.transform.childCount;
			go.name = num+"fit";
			go.transform.parent = parentFeaturedItem.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			parentFeaturedItem.repositionNow = true;	
		}
		#endregion
		if(fItem.desc.text.Length > fItem.numMaxDescChars)
		{
			// The text is cut to numMaxDescChars - 1 characters and then "..." is added. With a
			// limit of 100, a 150-character description shows 99 characters followed by "...".
			fItem.desc.text = fItem.desc.text.Remove(fItem.numMaxDescChars-1) + "...";
		}
		data.behFeatured.Add(fItem);
	}

	public void AddNormalItem(GameData data)
	{
		GameObject go = (GameObject)Instantiate(prefebNormalItem.gameObject);
		MASmallIconItem nItem = go.GetComponent<MASmallIconItem>();
		nItem.title.text = data.name;

		nItem.pic.mainTexture = data.imageTexture;
		// The link for the current platform is used first, then the link of the first enumerated
		// platform, and finally a fixed fallback URL.
		if(data.dicButtons.ContainsKey(MAAppManager.instance.typePlatform))
		{
			nItem.url = data.dicButtons[MAAppManager.instance.typePlatform].storeLink;
		}
		else if(data.dicButtons.Keys.Count > 0)
		{
			foreach(PlatformType pType in data.dicButtons.Keys)
			{
				nItem.url = data.dicButtons[pType].storeLink;
				break;
			}
		}
		else
		{
			nItem.url = "http://apps.example/";
		}
		
		int num = parentNormalItem.childCount;
		go.name = num+"nit";
		go.transform.parent = parentNormalItem;
		// x and y are overwritten below from local coordinates, but z keeps the reference's
		// world-space z.
		Vector3 v = transRefNormalItem.position;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		
		// Items fill rows left to right. With 3 columns, item 4 goes to column 1 (4 % 3) and row 1
		// (4 / 3).
		v.x = transRefNormalItem.localPosition.x + (deltaPosNormalItem.x * (num % numColumnSmallIcons));
		v.y = transRefNormalItem.localPosition.y + (deltaPosNormalItem.y * (num / numColumnSmallIcons));
		
		go.transform.localPosition = v;
		
		data.behOther.Add(nItem);
		
		Vector3 v1 = BotBar.localPosition;
		// The bottom bar sits one row step beyond the most recently added icon.
		v1.y = v.y + deltaPosNormalItem.y;
		BotBar.localPosition = v1;
	}
	
	public void OnFinishedParsing()
	{
		loadingCircle.SetActive(false);
		FixNoFeaturedITemLayout();
		hzDotBar.CreateDotBar();
	}
	
	private void FixNoFeaturedITemLayout()
	{
		// Index 1 of the parsed JSON holds the featured entries. An empty list triggers the
		// compact layout.
		if(MAJParser.instance.arrJson[1].Count < 1)
		{
			Debug.LogWarning("Number of featured items : " + MAJParser.instance.arrJson[1].Count);
			__bFixNoFeaturedItemLayoutOnEnable=true;
			// If the object is inactive, the flag alone makes the shift happen on its next enable.
			if(this.gameObject.activeInHierarchy)
			{
				OnEnable();
			}
			
			hzDotBar.gameObject.SetActive(false);
		}
	}
	
	void OnDisable()
	{
		StopCoroutine("RoutineResoFix");
		// Clearing the flag stops the guard at the top of RoutineResoFix from skipping a later
		// run.
		m_bResoFixRunning = false;
	}
	void OnEnable()
	{
		if(__bFixNoFeaturedItemLayoutOnEnable)
		{
			Vector3 v = parentNormalItem.transform.localPosition;
			// Repeat enables do not move things further, because after the first shift delta is 0
			// and the bottom bar stays where it is.
			float delta = transNoFeaturedItem.localPosition.y - v.y;
			v.y = transNoFeaturedItem.localPosition.y;
			parentNormalItem.transform.localPosition = v;		
			Vector3 v2 = BotBar.localPosition;
			v2.y+=delta;
			BotBar.localPosition = v2;	
		}
	}
	
	public void OptimizeGUITransforms(float paramWidth, float paramHeight)
	{
		__scWidth = paramWidth;
		__scHeight = paramHeight;
		StopCoroutine("RoutineResoFix");
		m_bResoFixRunning=false;
		__bOptimizeGUITransOnEnable=true;
		if(this.gameObject.activeInHierarchy 
			&& !m_bResoFixRunning)
		{
			// Landscape is decided from the size passed in. The coroutine then waits until the
			// real screen has the same orientation.
			StartCoroutine(RoutineResoFix (__scWidth > __scHeight));		
		}
	}
	
	private bool m_bResoFixRunning = false;
	
	private IEnumerator RoutineResoFix(bool bLandscape)
	{
		if(m_bResoFixRunning)
			yield break;
		m_bResoFixRunning = true;
		
		Debug.Log(this.gameObject.name + " : waiting for endframe");
		yield return new WaitForEndOfFrame();
		
		MADebug.Log(this.gameObject.name);
		
		MADebug.Log("Screen : " + Screen.width +" x "+ Screen.height);
		
		//-------------sometimes during alt-tab on the PC or when the app is restored in 
		//smartphones, the Screen.w and Screen.h returns wrong w and h
		MADebug.Log("CurrentResolution : " + Screen.currentResolution.width + " x " + Screen.currentResolution.height);
			Debug.Log(this.gameObject.name + " : waiting for endframe2");
			yield return new WaitForEndOfFrame();
			int ii=0;
			if(bLandscape)
			{
				 // The coroutine waits frame by frame until the screen is landscape. If the screen
				 // never becomes landscape, it keeps waiting.
				 while(Screen.width<Screen.height)
				 {	
					Debug.Log(this.gameObject.name + " : waiting for endframe2 : " + ii);
					yield return new WaitForEndOfFrame();
					ii++;
				 }
			}
			else
			{
				while(Screen.width>Screen.height)
				 {	
					Debug.Log(this.gameObject.name + " : waiting for endframe2 : " + ii);
					yield return new WaitForEndOfFrame();
					ii++;
				 }
			}
		__scWidth = Screen.width;
		__scHeight = Screen.height;
		
		// Screen width and height are floats here, so the ratio is not truncated. For example,
		// 1280/800 gives 1.6, and with a reference of 1.5 the factor is about 1.067.
		targetAspectRatio = (__scWidth/__scHeight);
		__deltaScalingFix = targetAspectRatio / refAspectRatio;
		if(__deltaScalingFix < 1.0001f && __deltaScalingFix > 0.9999f)
		{
			__deltaScalingFix = 1.0f;
		}
		// The horizontal container stretches in x and the vertical one in y by the same factor.
		hzScalingFix.localScale = new Vector3(__deltaScalingFix, 1.0f,1.0f);
		vertScalingFix.localScale = new Vector3(1.0f, __deltaScalingFix,1.0f);
				
		// The scroll view's position is reset so content sits correctly at the new scale.
		hzScalingFix.GetComponent<UIScrollView>().ResetPosition();
		
		MADebug.Log("ScreenReso used : " + __scWidth + " x " + __scHeight +" - "+ targetAspectRatio +" - "+ __deltaScalingFix);
		
		m_bResoFixRunning = false;
	}
	
}
