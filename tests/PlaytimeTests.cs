using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Playtime: toys dragged into the left or right bin, the rounds, the keep-playing pop-up.</summary>
public class PlaytimeTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GamePlaytime Enter(int difficulty = 0)
	{
		return Harness.LoadGame<GamePlaytime>("GamePlayTime", difficulty, game => game.currentPlaytimeData != null
			&& Harness.Logged("VO/Playtime/" + game.currentPlaytimeData.ROUND_START_VO));
	}

	static int Said(string vo) { return Harness.Count("VO/Playtime/" + vo); }

	static PlaytimeBinItem[] Toys(GamePlaytime game) { return game.roundsContainer.currentRound.GetComponentsInChildren<PlaytimeBinItem>(true); }

	static PlaytimeBin RightBin(GamePlaytime game, PlaytimeBinItem toy, bool right = true)
	{
		PlaytimeRoundsContainer c = game.roundsContainer;
		return game.currentPlaytimeData.BIN_ITEMS_LEFT.Contains(toy.name) == right ? c.playtimeBinLeft : c.playtimeBinRight;
	}

	/// <summary>A drag: press on the toy (unless held already), move the pointer to a point of the world, let go, let it settle.</summary>
	static void Drop(PlaytimeBinItem toy, Vector3 to, bool held = false) { Harness.PointerDrag(toy, to, 0.1f, 0.5f, held); }

	static void Drop(PlaytimeBinItem toy, PlaytimeBin bin) { Drop(toy, bin.transform.position); }

	/// <summary>Drops every toy into its bin (all into the left one in explore) and waits for the next round or the pop-up.</summary>
	static void PlayRound(GamePlaytime game)
	{
		PlaytimeData round = game.currentPlaytimeData;
		foreach (PlaytimeBinItem toy in Toys(game)) Drop(toy, round.DIFFICULTY == 3 ? game.roundsContainer.playtimeBinLeft : RightBin(game, toy));
		Assert.True(Engine.RunUntil(() => game.currentPlaytimeData != round || game.popUp != null, 10), "the round did not end");
		Engine.Run(0.5f);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GamePlaytime game = Enter();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal(game.currentPlaytimeData.NAME, game.roundsContainer.currentRound.name);
		PlayRound(game);
		Assert.Equal(1, game.numCorrectRounds);
		Assert.Equal(1, game.currentRound);

		// A toy in the other bin is judged wrong: it goes back, the round's wrong line plays, the streak breaks.
		PlaytimeBinItem toy = Toys(game)[0];
		Vector3 start = toy.transform.localPosition;
		Drop(toy, RightBin(game, toy, false));
		Assert.True(game.userAnsweredWrong);
		Assert.False(toy.inBin);
		Assert.Equal(start, toy.transform.localPosition);
		Assert.Equal(1, Said(game.currentPlaytimeData.ROUND_WRONG_VO));
		PlayRound(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Three right rounds in a row move to hard; six rounds in all move to explore.
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.currentPlaytimeData.DIFFICULTY);
		PlayRound(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);

		// Three explore rounds (any bin takes any toy) bring the pop-up: Yes plays on with the other set.
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.Equal(1, Said("playtime_306_"));
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.StartsWith("explore_2_", game.currentPlaytimeData.NAME);
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.Equal(1, Said("playtime_307_"));
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void EachRoundShowsItsToysAndBins()
	{
		GamePlaytime game = Enter();
		// Easy: the bins show their icons and small walls; only the round's toys are out.
		PlaytimeRoundsContainer c = game.roundsContainer;
		Assert.True(c.playtimeBinLeft.binIcon.gameObject.activeSelf && c.playtimeBinLeft.binWallSmall.activeSelf);
		Assert.Single(c.GetComponentsInChildren<PlaytimeRound>());
		PlaytimeData d = game.currentPlaytimeData;
		Assert.Equal(d.BIN_ITEMS_LEFT.Concat(d.BIN_ITEMS_RIGHT).OrderBy(n => n), Toys(game).Select(t => t.name).OrderBy(n => n));

		// A toy let go away from the bins goes back without counting as wrong; only one toy is held at once.
		PlaytimeBinItem[] toys = Toys(game);
		Vector3 start = toys[0].transform.localPosition;
		Drop(toys[0], new Vector3(0, 0, 0));
		Assert.False(game.userAnsweredWrong);
		Assert.Equal(start, toys[0].transform.localPosition);
		Harness.Hold(toys[0]);
		toys[1].GetComponent<tk2dUIItem>().Press();
		Assert.Same(toys[0], game.currentlyGrabbedItem);

		// A right toy stays in its bin until the next round puts it back and resets the bins.
		Drop(toys[0], RightBin(game, toys[0]).transform.position, true);
		Assert.True(toys[0].inBin);
		Assert.Same(RightBin(game, toys[0]).binItemsContainer.transform, toys[0].transform.parent);
		game.InitEndRound();
		Assert.False(toys[0].inBin);
		Assert.Equal(start, toys[0].transform.localPosition);
		Assert.Null(game.currentlyGrabbedItem);

		// Hard: no icons.
		game = Enter(2);
		c = game.roundsContainer;
		Assert.False(c.playtimeBinLeft.binIcon.gameObject.activeSelf);
		Assert.True(c.playtimeBinLeft.binWallSmall.activeSelf);

		// Explore: the large wall, the default colours, no icon; the first two rounds end on a short praise.
		game = Enter(3);
		c = game.roundsContainer;
		Assert.True(c.playtimeBinLeft.binWallLarge.activeSelf && !c.playtimeBinLeft.binWallSmall.activeSelf);
		Assert.False(c.playtimeBinRight.binIcon.gameObject.activeSelf);
		Assert.Equal(c.playtimeBinLeft.colorDefaultFront, c.playtimeBinLeft.binFront.color);
		PlayRound(game);
		Assert.Equal(0, Said("playtime_306_"));
		Assert.Equal(1, game.currentRound);
	}
}
