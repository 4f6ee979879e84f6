// Stand-in for Vectrosity: VectorLine, LineType, Joins. Lines keep their state; drawing shows nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType
	{
		Continuous,
		Points
	}

	public enum Joins
	{
		None,
		Weld
	}

	public class VectorLine
	{
		private static Canvas lineCanvas;

		public string name;
		public List<Vector2> points2;
		public float lineWidth;
		public LineType lineType;
		public Joins joins;
		public Color color = Color.white;

		public VectorLine(string name, List<Vector2> points, float width, LineType lineType, Joins joins = Joins.None)
		{
			this.name = name;
			points2 = points;
			lineWidth = width;
			this.lineType = lineType;
			this.joins = joins;
		}

		// The canvas lines are drawn on, made when first asked for (again after a scene change).
		public static Canvas canvas
		{
			get
			{
				if (lineCanvas == null)
				{
					lineCanvas = new GameObject("VectorCanvas").AddComponent<Canvas>();
				}
				return lineCanvas;
			}
		}

		public static void Destroy(ref VectorLine line)
		{
			line = null;
		}

		public void SetColor(Color c)
		{
			color = c;
		}

		// Nothing is shown headless; the line's points, width and colour are its state.
		public void Draw()
		{
		}
	}
}
