using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The letters and their lines are made in the tweak; the shown letter, its current line and the toys are the code's own.</summary>
	static void PrepareGameBathTime()
	{
		Engine.NotFilled.UnionWith(new[] { typeof(BathTimeLetter), typeof(BathTimeLetterLine), typeof(BathTimeAnimation) });
	}

	/// <summary>Each letter's lines, in tracing order, as dots on a 5x5 grid ("xy", 130 units apart, so no two dots overlap).</summary>
	static readonly string[] LETTERS =
	{
		"A00 12 24|32 40|11 31", "B04 02 00|14 33 22|32 10", "D04 02 00|14 42 10", "F04 02 00|14 34|12 32",
		"H04 02 00|44 42 40|12 32", "J14 34|24 22 11 01", "K04 02 00|44 12|22 40", "M00 02 04|13 22 33|44 42 40",
		"P04 02 00|14 33 12", "S43 24 03 12 32 41 20 01", "T04 24 44|23 21", "W04 10 22 30 44",
	};

	/// <summary>
	/// Bath time: the mirror above with the letters (hidden until a round shows one) and the drawing area, the water
	/// below with the toys' container; the toys are prefabs "BathTimePrefabs/&lt;NAME&gt;Big|Small", the big one marked.
	/// </summary>
	static void TweakGameBathTime()
	{
		GameBathTime game = Find<GameBathTime>();
		BathTimeMirror mirror = game.bathTimeMirror;
		mirror.transform.localPosition = new Vector3(0, 250, 0);
		game.bathTimeWater.transform.localPosition = new Vector3(0, -500, 0);
		game.waterBtn.transform.localPosition = new Vector3(-800, -600, 0);
		game.toothbrushBtn.transform.localPosition = new Vector3(800, -600, 0);
		BathTimeDrawer drawer = mirror.bathTimeDrawer;
		Object.DestroyImmediate(drawer.mirrorBtn.gameObject);
		drawer.mirrorBtn = drawer.GetComponent<tk2dUIItem>();
		drawer.GetComponent<BoxCollider2D>().size = new Vector2(1570, 750);
		drawer.gameObject.SetActive(false);

		BathTimeLetters letters = mirror.bathTimeLetters;
		foreach (string letter in LETTERS)
		{
			string[][] lines = letter.Substring(1).Split('|').Select(l => l.Split(' ')).ToArray();
			BathTimeLetter made = null;
			Engine.Build(() =>
			{
				made = new GameObject("Letter" + letter[0], typeof(BathTimeLetter)).GetComponent<BathTimeLetter>();
				made.transform.SetParent(letters.transform, false);
				made.letterLines = lines.Select((dots, i) =>
				{
					BathTimeLetterLine line = new GameObject("Line" + (i + 1), typeof(BathTimeLetterLine)).GetComponent<BathTimeLetterLine>();
					line.transform.SetParent(made.transform, false);
					line.dots = dots.Select((xy, k) =>
					{
						BathTimeDot dot = new GameObject("Dot" + (k + 1), typeof(BathTimeDot), typeof(tk2dUIItem)).GetComponent<BathTimeDot>();
						dot.transform.SetParent(line.transform, false);
						dot.transform.localPosition = new Vector3((xy[0] - '2') * 130, (xy[1] - '2') * 130, 0);
						dot.uiItem = dot.GetComponent<tk2dUIItem>();
						return dot;
					}).ToArray();
					return line;
				}).ToArray();
			});
			typeof(BathTimeLetters).GetField("letter" + letter[0]).SetValue(letters, made);
			made.gameObject.SetActive(false);
		}

		foreach (string name in new[] { "Seahorse", "Walrus", "Duck", "Kayak", "Hippo", "Fish", "Alligator", "Jellyfish", "Ball", "Turtle", "Monster", "Penguin" })
		{
			BathTimeAnimation big = Resources.Load<BathTimeAnimation>("BathTimePrefabs/" + name + "Big");
			big.isBig = true;
			big.transform.localPosition = new Vector3(-350, 0, 0);
			Resources.Load<BathTimeAnimation>("BathTimePrefabs/" + name + "Small").transform.localPosition = new Vector3(350, 0, 0);
		}
	}
}
