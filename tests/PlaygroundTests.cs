using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Playground: loaded from the home screen as the hub's Play does, played by taps and drags on the hiding spots.</summary>
public class PlaygroundTests
{
	/// <summary>Boots to home, loads the game (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's prompt.</summary>
	static GamePlayground Load(int difficulty = 0)
	{
		return Harness.LoadGame<GamePlayground>("GamePlayground", difficulty, game => game.currentPlaygroundData != null
			&& Harness.Logged("VO/Playground/playground_" + (game.currentDifficulty == 3 ? (game.currentCharacter == "dee" ? "172" : "173") : (game.currentCharacter == "dee" ? "135" : "138")) + "_en"));
	}

	static PlaygroundItem Spot(GamePlayground game, string name) { return Spots(game).First(i => i.name == name); }

	static PlaygroundItem[] Spots(GamePlayground game) { return game.scroller.GetComponentsInChildren<PlaygroundItem>(true); }

	static int Said(string vo) { return Harness.Count("VO/Playground/" + vo + "en"); }

	/// <summary>A press and release on the spot; moved by dx pixels in between, it is a drag.</summary>
	static void Tap(PlaygroundItem item, float dx = 0)
	{
		Vector3 at = new Vector3(1024, 768, 0);
		Input.SetMouse(at, true);
		Engine.Step();
		item.GetComponent<tk2dUIItem>().Press();
		for (int i = 1; i <= 3; i++)
		{
			Input.SetMouse(at + new Vector3(dx * i / 3, 0, 0), true);
			Engine.Step();
		}
		Input.SetMouse(at + new Vector3(dx, 0, 0), false);
		Engine.Step();
		item.GetComponent<tk2dUIItem>().Release();
	}

	/// <summary>The child has scrolled the spot into view (it is tapped where it is seen).</summary>
	static PlaygroundItem InView(GamePlayground game, string name)
	{
		PlaygroundItem spot = Spot(game, name);
		game.scroller.transform.localPosition = new Vector3(spot.itemXScrollPos, 0, 0);
		return spot;
	}

	static void PlayRight(GamePlayground game)
	{
		Tap(InView(game, game.currentPlaygroundData.ITEM_LOCATION));
		Harness.RoundEnds(game);
	}

	/// <summary>A spot with no animal and no character out: the character comes out of the smoke and the round ends.</summary>
	static void PlayExplore(GamePlayground game)
	{
		Tap(InView(game, Spots(game).First(i => !i.hasAnimal && !i.dee.gameObject.activeSelf && !i.del.gameObject.activeSelf).name));
		Harness.RoundEnds(game);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GamePlayground game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal("right", game.currentSide);
		Assert.Equal(1, Said("playground_134_"));

		// Three right rounds in a row move to hard; the sides take turns.
		for (int r = 1; r <= 3; r++)
		{
			PlaygroundData round = game.currentPlaygroundData;
			PlayRight(game);
			Assert.Equal(r, game.currentRound);
			Assert.True(Said(round.ROUND_CORRECT_EASY_HARD_VO + round.CHARACTER_TYPE + "_") > 0);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.currentPlaygroundData.DIFFICULTY);
		Assert.Equal("left", game.currentSide);

		// A wrong spot is judged wrong; the right one still ends the round, and the streak is broken.
		Tap(Spots(game).First(i => i.name != game.currentPlaygroundData.ITEM_LOCATION && i.currentCharacter == null));
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Said("playground_171_"));
		PlayRight(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore.
		PlayRight(game);
		PlayRight(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(3, game.currentDifficulty);
		Assert.False(game.scroller.scrollingIsPaused);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void DragsScrollTapsAreJudgedAndTheRightSpotsCharacterWaves()
	{
		GamePlayground game = Load();
		PlaygroundScroller scroller = game.scroller;
		PlaygroundItem answer = Spot(game, game.currentPlaygroundData.ITEM_LOCATION);
		Assert.True(answer.currentCharacter.gameObject.activeSelf);
		Assert.Equal(answer.currentCharacter.posHide, answer.currentCharacter.transform.localPosition);

		// A drag on the right spot is no answer: the playground follows the finger, is thrown on, and stops at its ends.
		Tap(answer, -300);
		float released = scroller.transform.localPosition.x;
		Assert.InRange(released, -300, -200);
		Engine.Run(1);
		Assert.True(scroller.transform.localPosition.x < released - 50);
		Assert.False(game.userAnsweredWrong);
		Assert.Equal(0, game.currentRound);
		Tap(answer, 2000);
		Engine.Run(1);
		Assert.Equal(0, scroller.transform.localPosition.x);
		Tap(answer, -4000);
		Tap(answer, -4000);
		Tap(answer, -4000);
		Engine.Run(2);
		Assert.Equal(-11030 + PMGameData.SCREEN_RESOLUTION.x, scroller.transform.localPosition.x);

		// A wrong tap scrolls to that spot and plays its wrong prompt; the round goes on.
		PlaygroundItem wrong = Spots(game).First(i => i != answer);
		Tap(wrong);
		Engine.Run(1.5f);
		Assert.Equal(wrong.itemXScrollPos, scroller.transform.localPosition.x, 1);
		Assert.Equal(1, Said("playground_171_"));
		Assert.True(game.userAnsweredWrong);

		// The right tap brings the character out; taps during the reveal are ignored; it waves, and the round ends.
		Tap(InView(game, answer.name));
		Assert.True(scroller.scrollingIsPaused);
		Tap(wrong);
		Assert.Equal(1, Said("playground_171_"));
		Assert.True(Engine.RunUntil(() => answer.currentCharacter.isDoingSomething, 2));
		Assert.Equal(answer.currentCharacter.posShow, answer.currentCharacter.transform.localPosition);
		PlaygroundCharacter character = answer.currentCharacter;
		Harness.RoundEnds(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.True(character.needsToBeReset && character.gameObject.activeSelf);

		// It goes back into hiding once the child scrolls over to the next round's side.
		Engine.Run(1);
		InView(game, game.currentPlaygroundData.ITEM_LOCATION);
		Engine.Step();
		Assert.False(character.gameObject.activeSelf);
	}

	[Fact]
	public void ExploreHidesAnimalsTwoTriesShowThemThenTheCharacterComes()
	{
		GamePlayground game = Load(3);
		PlaygroundItem[] spots = Spots(game);
		PlaygroundItem answer = game.scroller.answerItem;
		Assert.InRange(spots.Count(i => i.hasAnimal), 5, 6);
		Assert.False(answer.hasAnimal);
		Assert.All(spots.Where(i => i.hasAnimal), i => Assert.Contains(i.animal.currentAnimalSprite, game.scroller.playgroundAnimalNames));

		// An animal spot: its wrong prompt, the animal pops out while scrolling waits, then hides.
		PlaygroundItem[] animals = spots.Where(i => i.hasAnimal).ToArray();
		Tap(animals[0]);
		Assert.Equal(1, Said(animals[0].incorrectVOExplore));
		Assert.True(animals[0].animal.gameObject.activeSelf && game.scroller.scrollingIsPaused);
		Assert.True(Engine.RunUntil(() => !game.scroller.scrollingIsPaused, 3));
		Assert.False(animals[0].animal.gameObject.activeSelf);

		// Checking it again is no new try; a second animal spot is; the third turns up the character instead.
		Tap(animals[0]);
		Engine.Run(3);
		Tap(animals[1]);
		Engine.Run(3);
		Assert.True(animals[0].hasBeenChecked && animals[1].hasBeenChecked && !animals[2].hasBeenChecked);
		Tap(animals[2]);
		Assert.False(animals[2].hasAnimal);
		Assert.Same(animals[2], game.scroller.answerItem);
		Assert.True(Engine.RunUntil(() => animals[2].currentCharacter.gameObject.activeSelf, 3));
		Harness.RoundEnds(game);
		Assert.Equal(1, Said(animals[2].correctVOExplore));
		Assert.Equal(1, game.currentRound);

		// Every entry of both sides comes up in explore, not only the first half of them.
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 200; i++)
		{
			game.scroller.reset();
			game.InitNewRound();
			seen.Add(game.currentPlaygroundData.NAME);
		}
		Assert.Equal(12, seen.Count);
	}
}
