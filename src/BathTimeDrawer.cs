/*
 * Turns pointer drags on the mirror into Vectrosity lines. A press on the item named
 * "BathTimeDrawer" starts a stroke. While the button is held, Update appends clamped points and,
 * after enough movement, rebuilds the live line and redraws the stored ones. Release stores the
 * stroke and resumes the game's inactivity timer. startDrawing and stopDrawing attach and detach
 * the press handler, and clearDrawing destroys every line.
 */
using System.Collections;
using System.Collections.Generic;
using Vectrosity;
using UnityEngine;

public class BathTimeDrawer : MonoBehaviour 
{
	public tk2dUIItem mirrorBtn;
	private bool mousedDownOnMirror;
	
	private bool updatedDrawingCamera;
	public float lineWidthMax = 60;
	/// <summary>
	/// Start shifts top and bottom by the object's world y, so y 100 gives 475 and -275. Left and
	/// right stay fixed.
	/// </summary>
	private float boundsTop = 375;
	private float boundsBottom = -375;
	private float boundsLeft = -785;
	private float boundsRight = 785;
	
	public VectorLine currentLine;
	private List<Vector2> currentDrawingPoints;
	public Color lineColor;
	
	private Vector2 lastMousePos;

	/// <summary>
	/// Finished strokes are kept here as continuous lines, with single-point strokes in
	/// pointsArrayList. Both are redrawn on each redraw and destroyed by clearDrawing.
	/// </summary>
	public ArrayList linesArrayList = new ArrayList();
	public ArrayList pointsArrayList = new ArrayList();

	void Start () 
	{
		BoxCollider2D col = GetComponent<BoxCollider2D>();
		boundsTop = transform.position.y + boundsTop;
		boundsBottom = transform.position.y + boundsBottom;
		
		mirrorBtn = GetComponent<tk2dUIItem>();
	}
	
	public void startDrawing()
	{
		addListeners();
	}
	
	public void stopDrawing()
	{
		removeListeners();
	}
	
	public void clearDrawing()
	{
		VectorLine.Destroy(ref currentLine);
		
		for(int k = 0; k < linesArrayList.Count; k++)
		{
			VectorLine line = (VectorLine)linesArrayList[k];
			VectorLine.Destroy(ref line);
		}
		
		for(int k = 0; k < pointsArrayList.Count; k++)
		{
			VectorLine line = (VectorLine)pointsArrayList[k];
			VectorLine.Destroy(ref line);
		}
		
		linesArrayList = new ArrayList();
		pointsArrayList = new ArrayList();
	}

	public void addListeners()
	{
		mirrorBtn.OnDownUIItem += this.HandleOnDownUIItem;
	}

	public void removeListeners()
	{
		mirrorBtn.OnDownUIItem -= this.HandleOnDownUIItem;
	}

	/// <summary>
	/// Starts a stroke only when the pressed item's name is "BathTimeDrawer". The stroke gets a
	/// fresh point list, and the game's inactivity timer is paused until release.
	/// </summary>
	private void HandleOnDownUIItem (tk2dUIItem obj)
	{
		switch(obj.name)
		{
		case "BathTimeDrawer":
			currentDrawingPoints = new List<Vector2>();
			mousedDownOnMirror = true;
			GameBathTime gbt = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
			gbt.ResetInactiveTimer();
			gbt.runInactiveTimer = false;
			break;
		}
	}
	
	/// <summary>
	/// Rebuilds currentLine from scratch on every call. Two or more points give a welded continuous
	/// line and a single point gives a Points line, both lineWidthMax wide in lineColor.
	/// </summary>
	private void drawCurrentLine()
	{
		Vector2[] points = new Vector2[currentDrawingPoints.Count];
		
		for(int k = 0; k < currentDrawingPoints.Count; k++)
		{
			points[k] = currentDrawingPoints[k];
		}
		
		if(currentDrawingPoints.Count > 1)
		{
			VectorLine.Destroy(ref currentLine);
			currentLine = new VectorLine("LineDrawing", new List<Vector2>(points), lineWidthMax, LineType.Continuous, Joins.Weld);
			currentLine.SetColor(lineColor);
		
			currentLine.Draw();
			VectorLine.canvas.renderMode = RenderMode.WorldSpace;
			
			if(!updatedDrawingCamera)
			{
				updatedDrawingCamera = true;
			}
		}
		else
		{
			VectorLine.Destroy(ref currentLine);
			currentLine = new VectorLine("PointDrawing", new List<Vector2>(points), lineWidthMax, LineType.Points);
			currentLine.SetColor(lineColor);
		
			currentLine.Draw();
			
			if(!updatedDrawingCamera)
			{
				updatedDrawingCamera = true;
			}
		}
	}
	
	private void drawLines()
	{
		for(int k = 0; k < linesArrayList.Count; k++)
		{
			VectorLine line = (VectorLine)linesArrayList[k];
			line.SetColor(lineColor);
			line.Draw();
		}
		
		for(int k = 0; k < pointsArrayList.Count; k++)
		{
			VectorLine line = (VectorLine)pointsArrayList[k];
			line.SetColor(lineColor);
			line.Draw();
		}
	}

	void Update () 
	{
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
		}
		
		if(Input.GetMouseButton(0))
		{
			if(mousedDownOnMirror)
			{
				// A redraw happens only when the pointer has moved at least 25 units on x or y
				// since the last redraw point. From (0,0) to (10,30), the y change of 30 triggers
				// one, while smaller moves still add points without redrawing. lastMousePos keeps
				// the unclamped position and is not reset between strokes.
				int moveDistance = 25;
				bool update = false;
				
				if(lastMousePos.x >= mousePosition.x + moveDistance)
				{
					update = true;
				}
				else if(lastMousePos.x <= mousePosition.x - moveDistance)
				{
					update = true;
				}
				
				if(lastMousePos.y >= mousePosition.y + moveDistance)
				{
					update = true;
				}
				else if(lastMousePos.y <= mousePosition.y - moveDistance)
				{
					update = true;
				}
				
				if(update)
				{
					lastMousePos = mousePosition;
			
					Vector2 fingerPos = new Vector2(mousePosition.x, mousePosition.y);
			
					// Clamps the point into the bounds rectangle so the stroke stays inside the
					// mirror area.
					if(fingerPos.x <= boundsLeft)
					{
						fingerPos = new Vector2(boundsLeft, fingerPos.y);
					}
			
					if(fingerPos.x >= boundsRight)
					{
						fingerPos = new Vector2(boundsRight, fingerPos.y);
					}
			
					if(fingerPos.y >= boundsTop)
					{
						fingerPos = new Vector2(fingerPos.x, boundsTop);
					}
			
					if(fingerPos.y <= boundsBottom)
					{
						fingerPos = new Vector2(fingerPos.x, boundsBottom);
					}
			
					currentDrawingPoints.Add(fingerPos);
					drawCurrentLine();
					drawLines();
				}
				else
				{
					Vector2 fingerPos = new Vector2(mousePosition.x, mousePosition.y);
			
					if(fingerPos.x <= boundsLeft)
					{
						fingerPos = new Vector2(boundsLeft, fingerPos.y);
					}
			
					if(fingerPos.x >= boundsRight)
					{
						fingerPos = new Vector2(boundsRight, fingerPos.y);
					}
			
					if(fingerPos.y >= boundsTop)
					{
						fingerPos = new Vector2(fingerPos.x, boundsTop);
					}
			
					if(fingerPos.y <= boundsBottom)
					{
						fingerPos = new Vector2(fingerPos.x, boundsBottom);
					}
			
					currentDrawingPoints.Add(fingerPos);
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(mousedDownOnMirror)
			{
				GameBathTime gbt = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
				gbt.ResetInactiveTimer();
				gbt.runInactiveTimer = true;
				
				
				// Copies the finished stroke into a stored line without drawing it. currentLine
				// stays visible until the next stroke's first redraw destroys it, and drawLines
				// then shows the stored copy.
				if(currentLine != null)
				{
					if(currentLine.points2.Count == 1)
					{
						VectorLine points = new VectorLine("Points", currentLine.points2, lineWidthMax, LineType.Points);
						pointsArrayList.Add(points);
					}
					else
					{
						VectorLine newCurrentLine = new VectorLine("StoredVectorLine", currentLine.points2, lineWidthMax, LineType.Continuous, Joins.Weld);
						linesArrayList.Add(newCurrentLine);
					}
				}
			}
			
			// Cleared on every release, even one from a press that started elsewhere.
			mousedDownOnMirror = false;
		}
	}
}
