using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The library: the three books (named as LibraryBook picks its slot by) wait below the shelf at their hidden
	/// places, their highlights off, with the five cover colours a scene file would hold.
	/// </summary>
	static void TweakGameLibrary()
	{
		GameLibrary game = Find<GameLibrary>();
		Book(game.bookLeft, new Vector3(-712, -313, 0));
		Book(game.bookMiddle, new Vector3(-47, -262, 0));
		Book(game.bookRight, new Vector3(615, -306, 0));
	}

	static void Book(LibraryBook book, Vector3 hidden)
	{
		book.transform.localPosition = hidden;
		book.bookHighlight.gameObject.SetActive(false);
		book.colorBlue = new Color(0.2f, 0.4f, 0.9f);
		book.colorTeal = new Color(0.1f, 0.7f, 0.7f);
		book.colorRed = new Color(0.9f, 0.2f, 0.2f);
		book.colorGreen = new Color(0.4f, 0.8f, 0.2f);
		book.colorOrange = new Color(1f, 0.6f, 0.1f);
	}
}
