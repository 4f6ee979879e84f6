/*
 * Tracks which stroke of a letter is being traced. enableDrawing activates the line at the current
 * index, and lineComplete advances by one and starts the next. Stepping past the last line clears
 * currentLine and tells the game all lines are drawn. reset must run first so the index starts at
 * 0.
 */
using UnityEngine;

public class BathTimeLetter : MonoBehaviour 
{
	private GameBathTime gameBathTime;
	
	public BathTimeLetterLine[] letterLines;
	public BathTimeLetterLine currentLine;
	private int letterLineIndex;

	void Start () 
	{
		gameBathTime = FindObjectOfType(typeof(GameBathTime)) as GameBathTime;
	}

	public void reset()
	{
		letterLineIndex = 0;
		currentLine = null;
		
		foreach(BathTimeLetterLine letterLine in letterLines)
		{
			letterLine.reset();
		}
	}

	public void lineComplete()
	{
		setCurrentLine(1);
		
		if(currentLine != null)
		{
			currentLine.initLine();
		}
	}

	public void setCurrentLine(int indexNumToAdd)
	{
		letterLineIndex += indexNumToAdd;
		
		if(letterLineIndex >= letterLines.Length)
		{
			currentLine = null;
			gameBathTime.allLinesDrawn();
		}
		else
		{
			currentLine = letterLines[letterLineIndex];
		}
	}

	public void enableDrawing()
	{
		setCurrentLine(0);
		currentLine.initLine();
	}

	public void disableDrawing()
	{
		
	}

	/// <summary>
	/// Returns true only if every dot of every line has been drawn. It checks all of them with no
	/// early exit.
	/// </summary>
	public bool checkAllLines()
	{
		bool bb = true;
	
		for(int k = 0; k < letterLines.Length; k++)
		{
			BathTimeLetterLine BTL = letterLines[k];
			if(!BTL.allDotsDrawn())
			{
				bb = false;
			}
		}
		
		return bb;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
