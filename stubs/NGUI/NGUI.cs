// Stand-in for NGUI: UILabel, UITexture, UIGrid, UIScrollView.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

// Lays its active children out in one row, cellWidth apart, on the update after repositionNow is set.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200;
	public bool repositionNow;

	private void Update()
	{
		if (!repositionNow)
		{
			return;
		}
		repositionNow = false;
		int i = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(i * cellWidth, 0, child.localPosition.z);
				i++;
			}
		}
	}
}

// The scroll offset is the content's local position; ResetPosition puts it back where it started.
public class UIScrollView : MonoBehaviour
{
	private Vector3 startPosition;

	private void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
	}
}
