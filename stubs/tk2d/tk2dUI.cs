// Stand-in for 2D Toolkit (tk2d) UI and camera: tk2dUIItem, tk2dUITouch, tk2dUIManager, tk2dCamera, tk2dCameraAnchor.
using System;
using UnityEngine;

public struct tk2dUITouch
{
	public Vector2 position;
}

// A button. There is no hit testing of presses: the start's input and the tests call Press, Release or Tap.
// A release raises up, and click only while the pointer is still over the item, as in tk2d.
public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public event Action<tk2dUIItem> OnDownUIItem;
	public event Action<tk2dUIItem> OnUpUIItem;
	public event Action<tk2dUIItem> OnClickUIItem;
	// Hover is not tracked, so this is never raised.
	public event Action<tk2dUIItem> OnHoverOutUIItem;

	private bool pressed;

	// The pointer that is pressing the item: the mouse.
	public tk2dUITouch Touch
	{
		get { return new tk2dUITouch { position = Input.mousePosition }; }
	}

	public void Press()
	{
		if (!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		pressed = true;
		if (OnDownUIItem != null)
		{
			OnDownUIItem(this);
		}
	}

	public void Release()
	{
		Up(UnderPointer());
	}

	public void Tap()
	{
		Press();
		Up(true);
	}

	private void Up(bool click)
	{
		if (!pressed)
		{
			return;
		}
		pressed = false;
		if (OnUpUIItem != null)
		{
			OnUpUIItem(this);
		}
		if (!click)
		{
			return;
		}
		if (OnClick != null)
		{
			OnClick();
		}
		if (OnClickUIItem != null)
		{
			OnClickUIItem(this);
		}
	}

	// Whether the pointer is over the item's 2D collider; with none, over its renderer, or a 100-unit square at its place.
	private bool UnderPointer()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Collider2D box = GetComponent<Collider2D>();
		if (box != null)
		{
			return box.OverlapPoint(point);
		}
		Renderer drawn = GetComponent<Renderer>();
		Bounds area = drawn != null ? drawn.bounds : new Bounds(transform.position, Vector3.Scale(new Vector3(100, 100, 0), transform.lossyScale));
		return area.Contains(new Vector3(point.x, point.y, area.center.z));
	}
}

public class tk2dUIManager : MonoBehaviour
{
	public bool UseMultiTouch;
}

public class tk2dCamera : MonoBehaviour
{
	internal static readonly Vector2 Native = new Vector2(2048, 1536);

	public int nativeResolutionHeight = (int)Native.y;

	public Vector2 TargetResolution
	{
		get { return Native; }
	}
}

// Keeps itself at a corner or edge of the native screen, centred on its parent (the camera's place).
// Scenes are not loaded, so the anchor point is read from the object's name, e.g. "UpperRightAnchor".
public class tk2dCameraAnchor : MonoBehaviour
{
	private void Awake()
	{
		Place();
	}

	private void LateUpdate()
	{
		Place();
	}

	private void Place()
	{
		float x = name.Contains("Left") ? -0.5f : (name.Contains("Right") ? 0.5f : 0f);
		float y = name.Contains("Upper") ? 0.5f : (name.Contains("Lower") ? -0.5f : 0f);
		transform.localPosition = new Vector3(x * tk2dCamera.Native.x, y * tk2dCamera.Native.y, transform.localPosition.z);
	}
}
