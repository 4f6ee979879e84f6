using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The library: three books slide up; the child taps the one (easy) or two (hard) that fit, any one in explore.</summary>
public class LibraryTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameLibrary Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameLibrary>("GameLibrary", difficulty, game => game.currentLibraryData != null
			&& Harness.Logged("VO/Library/" + game.currentLibraryData.ROUND_START_VO));
	}

	static LibraryBook[] Books(GameLibrary game) { return new[] { game.bookLeft, game.bookMiddle, game.bookRight }; }

	static bool Fits(GameLibrary game, LibraryBook book) { return game.currentLibraryData.BOOK_ID_ANSWER_NAMES.Contains(book.currentLibraryBookData.ID_NAME); }

	/// <summary>Waits for the books to finish sliding up (their taps are wired then) and taps one.</summary>
	static void Tap(LibraryBook book)
	{
		Engine.Run(1.1f);
		book.GetComponent<tk2dUIItem>().Tap();
		Engine.Step();
	}

	/// <summary>Taps the fitting books (one in explore), then waits for the celebration, the books going down and the next round (or the pop-up).</summary>
	static void PlayRound(GameLibrary game)
	{
		int round = game.currentRound, difficulty = game.currentDifficulty;
		foreach (LibraryBook book in Books(game).Where(b => Fits(game, b)).Take(difficulty == 3 ? 1 : 3).ToArray()) Tap(book);
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.currentDifficulty != difficulty || game.popUp != null, 10, 0.05f), "the round did not end");
		Engine.Run(0.1f);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameLibrary game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal(1, Harness.SaidVO(game.introVOEasy));
		Assert.Single(Books(game), b => Fits(game, b));

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			PlayRound(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, Books(game).Count(b => Fits(game, b)));

		// A wrong book is judged wrong: the round goes on until both right ones are found, and the streak is broken.
		Tap(Books(game).First(b => !Fits(game, b)));
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Harness.SaidVO("library_87_"));
		PlayRound(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore.
		PlayRound(game);
		PlayRound(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.Equal(1, Harness.SaidVO(game.introVOExplore));

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) PlayRound(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(3, game.currentDifficulty);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayRound(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void EasyTheOddBookIsRandomAndOnlyItCounts()
	{
		GameLibrary game = Load();
		LibraryData round = game.currentLibraryData;
		LibraryData template = LibraryLevelData.libraryDictionaryEasy[round.NAME];
		string answer = round.BOOK_ID_ANSWER_NAMES.Single();

		// The answer is a book from the whole table, drawn in place of the template's, never one of the two that belong.
		Assert.Equal(template.BOOK_ID_NAMES.Skip(1).Append(answer).OrderBy(s => s), round.BOOK_ID_NAMES.OrderBy(s => s));
		Assert.DoesNotContain(answer, template.BOOK_ID_NAMES.Skip(1));
		Assert.Equal(template.BOOK_ID_NAMES[0], template.BOOK_ID_ANSWER_NAMES[0]);

		// Each book shows its own picture, title (none for a title-less book) and cover colour, in its own place.
		foreach (LibraryBook book in Books(game))
		{
			LibraryBookData data = LibraryBookLevelData.libraryBookDictionary[book.currentLibraryBookData.ID_NAME];
			Assert.Equal(data.OBJECT_NAME, book.bookObject.GetCurrentSpriteDef().name);
			Assert.Equal(data.TEXT_NAME != string.Empty, book.bookText.gameObject.activeSelf);
			if (data.BOOK_COLOR != "random") Assert.Equal(book.getColor(data.BOOK_COLOR), book.bookFront.color);
			Assert.NotEqual(book.currentColor, book.bookFront.color);
		}
		Engine.Run(1.1f);
		Assert.Equal(new[] { 497f, 547f, 503f }, Books(game).Select(b => b.transform.localPosition.y));

		// A book that belongs is wrong and is not highlighted; the odd one is highlighted and counted once.
		LibraryBook wrong = Books(game).First(b => !Fits(game, b)), right = Books(game).Single(b => Fits(game, b));
		Tap(wrong);
		Assert.True(game.userAnsweredWrong);
		Assert.False(wrong.bookHighlight.gameObject.activeSelf);
		Assert.Equal(0, game.numCorrectAnswersThisRound);
		Tap(right);
		Tap(right);
		Assert.True(right.bookHighlight.gameObject.activeSelf);
		Assert.Equal(1, game.numCorrectAnswersThisRound);

		// The right book celebrates, the books go down, and the next round (with the streak broken) comes.
		Tap(wrong);
		Assert.Equal(1, Harness.SaidVO("library_87_"));
		Assert.True(Engine.RunUntil(() => game.currentRound == 1, 6, 0.05f));
		Assert.Equal(0, game.numCorrectRounds);
	}

	/// <summary>The pool of books the round's random one was drawn from (less the drawn one).</summary>
	static List<string> Pool(GameLibrary game)
	{
		return (List<string>)typeof(GameLibrary).GetField("randomBookList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
	}

	[Fact]
	public void HardNeedsBothRightBooksAndTheExtraNeverFitsThePrompt()
	{
		GameLibrary game = Load(2);
		Assert.Equal(3, game.numCorrectRounds);
		LibraryBook[] right = Books(game).Where(b => Fits(game, b)).ToArray();
		Assert.Equal(2, right.Length);

		// One right book is highlighted but does not end the round; the second does.
		Tap(right[0]);
		Assert.Equal(1, game.numCorrectAnswersThisRound);
		Engine.Run(4);
		Assert.Equal(0, game.currentRound);
		Tap(right[1]);
		Assert.True(Engine.RunUntil(() => game.currentRound == 1, 6, 0.05f));
		Assert.Equal(4, game.numCorrectRounds);

		// The extra book is drawn from the table less the round's own and the ones that would also fit ("what flies": the duck and the owls).
		string[] keys = (string[])typeof(GameLibrary).GetField("hardKeys", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
		game.currentRound = System.Array.FindIndex(keys, k => LibraryLevelData.libraryDictionaryHard[k].DEBUG_BTN_NAME == "FLY");
		game.InitNewRound();
		string extra = game.currentLibraryData.BOOK_ID_NAMES.Single(id => !game.currentLibraryData.BOOK_ID_ANSWER_NAMES.Contains(id));
		string[] left = { "butterflies", "airplane", "duck", "owls", extra };
		Assert.Equal(LibraryBookLevelData.libraryBookDictionary.Keys.Except(left).OrderBy(s => s), Pool(game).OrderBy(s => s));
		Assert.DoesNotContain(extra, left.Take(4));
	}

	[Fact]
	public void ExploreAnyBookEndsTheRoundWithItsOwnLine()
	{
		GameLibrary game = Load(3);
		LibraryData round = game.currentLibraryData;
		Assert.Same(LibraryLevelData.libraryDictionaryExplore[round.NAME], round);
		Assert.All(Books(game), b => Assert.True(Fits(game, b)));

		// One tap: that book celebrates alone and the round's end line plays, not the praise; no wrong answer in explore.
		Tap(game.bookMiddle);
		Assert.True(game.bookMiddle.bookHighlight.gameObject.activeSelf);
		Assert.False(game.bookLeft.bookHighlight.gameObject.activeSelf);
		Engine.Run(1);
		Assert.Equal(1, Harness.SaidVO(round.ROUND_END_VO));
		Assert.Equal(0, Harness.SaidVO("library_99_") + Harness.SaidVO("library_100_"));
		Assert.True(Engine.RunUntil(() => game.currentRound == 1, 6, 0.05f));
		Assert.NotEqual(round.NAME, game.currentLibraryData.NAME);

		// The six prompts come in turn (three a pop-up, Yes plays on), then again from the first.
		List<string> names = new List<string> { round.NAME };
		for (int r = 1; r < 6; r++)
		{
			names.Add(game.currentLibraryData.NAME);
			PlayRound(game);
			if (game.popUp) Harness.AnswerPopUp(game, true);
		}
		Assert.Equal(6, names.Distinct().Count());
		Assert.Equal(round.NAME, game.currentLibraryData.NAME);
	}
}
