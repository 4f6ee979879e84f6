using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>At the Zoo: loaded from the home screen as the hub's Play does, played by crate presses and drops.</summary>
public class ZooTests
{
	/// <summary>Boots to home, loads the game (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameAtTheZoo Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameAtTheZoo>("GameAtTheZoo", difficulty, game => game.currentZooData != null
			&& Harness.Logged("VO/AtTheZoo/" + (game.currentDifficulty == 3 ? game.currentZooData.ROUND_START_EXPLORE_VO : game.currentZooData.ROUND_START_VO_1)));
	}

	static ZooCrate HardCrate(GameAtTheZoo game, int vsAnimals)
	{
		ZooCrates c = game.zooCrates;
		return new[] { c.zooCrate2, c.zooCrate3, c.zooCrate4 }.First(k => System.Math.Sign(int.Parse(k.txtNumItems.text) - game.currentZooData.NUM_ANIMALS) == vsAnimals);
	}

	static ZooAnimal Single(GameAtTheZoo game) { return game.zooAnimalContainers.currentContainer.zooAnimals[0]; }

	static void PlayEasy(GameAtTheZoo game)
	{
		for (int i = 0; i < game.currentZooData.NUM_ITEMS; i++) Harness.Drag(game.zooCrates.zooCrate1, Single(game));
		Assert.Equal(game.currentZooData.NUM_ITEMS, game.gameCounter.currentCount);
		Harness.RoundEnds(game);
	}

	static void PlayHard(GameAtTheZoo game)
	{
		foreach (ZooAnimal animal in game.zooAnimalContainers.currentContainer.zooAnimals) Harness.Drag(HardCrate(game, 0), animal);
		Harness.RoundEnds(game);
	}

	/// <summary>One food, then a tap on the fed animal ends the explore round.</summary>
	static void PlayExplore(GameAtTheZoo game)
	{
		Harness.Drag(game.zooCrates.zooCrate1, Single(game));
		Single(game).GetComponent<tk2dUIItem>().Tap();
		Harness.RoundEnds(game);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameAtTheZoo game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.True(game.zooCrates.zooCrate1.gameObject.activeInHierarchy && Single(game).gameObject.activeInHierarchy);

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			PlayEasy(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);

		// A wrong crate is judged wrong; the round still ends when every animal is fed, and the streak is broken.
		Harness.Drag(HardCrate(game, 1), null);
		Assert.True(game.userAnsweredWrong);
		PlayHard(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore.
		PlayEasy(game);
		PlayEasy(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.Equal(20, game.currentZooData.NUM_ITEMS);

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(3, game.currentDifficulty);
		Assert.True(game.zooCrates.canCreateDragItems);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void EasyRoundShowsTheSingleAnimalAndHardTheWholeGroup()
	{
		GameAtTheZoo game = Load();
		ZooAnimal[] animals = game.zooAnimalContainers.currentContainer.zooAnimals;
		Assert.True(animals.Length > 1);
		Assert.Equal(new[] { Single(game) }, animals.Where(a => a.gameObject.activeInHierarchy));
		Harness.Drag(game.zooCrates.zooCrate1, animals[1]);
		Assert.Equal(0, game.gameCounter.currentCount);

		for (int r = 0; r < 3; r++) PlayEasy(game);
		Assert.Equal(2, game.currentDifficulty);
		Assert.All(game.zooAnimalContainers.currentContainer.zooAnimals, a => Assert.True(a.gameObject.activeInHierarchy));
	}

	[Fact]
	public void DropsAreJudgedByCrateAndAnimal()
	{
		// Easy: food let go off the animal is not a mistake; on the animal it is counted and taken from the crate.
		GameAtTheZoo game = Load();
		ZooData round = game.currentZooData;
		Engine.Step();
		Assert.Equal(round.NUM_ITEMS.ToString(), Single(game).zooBubble.txtNumItems.text);
		Harness.Drag(game.zooCrates.zooCrate1, null);
		Assert.Equal(0, game.gameCounter.currentCount);
		Assert.False(game.userAnsweredWrong);
		Assert.True(game.zooCrates.canCreateDragItems);
		Harness.Drag(game.zooCrates.zooCrate1, Single(game));
		Assert.Equal(1, game.gameCounter.currentCount);
		Assert.Equal(round.NUM_ITEMS - 1, game.zooCrates.zooCrate1.numItemsInCrate);
		Assert.NotNull(game.uiItems.UIItems[0]);
		Assert.Equal(1, Harness.SaidVO("number_1_"));

		// Hard: three crates, one holding as many as the animals; too few and too many are wrong and give no food.
		game = Load(2);
		round = game.currentZooData;
		Assert.Equal(3, game.numCorrectRounds);
		Assert.Equal(round.NUM_ANIMALS, game.zooAnimalContainers.currentContainer.zooAnimals.Count(a => a.gameObject.activeInHierarchy));
		Assert.False(Single(game).zooBubble.gameObject.activeInHierarchy);
		Harness.Drag(HardCrate(game, -1), Single(game));
		Assert.Equal(1, Harness.SaidVO("at_the_zoo_227_"));
		Harness.Drag(HardCrate(game, 1), Single(game));
		Assert.Equal(1, Harness.SaidVO("at_the_zoo_228_"));
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(0, game.gameCounter.currentCount);
		Assert.DoesNotContain(Object.FindObjectsOfType<ZooDragItem>(), d => d.stuckToMouse);

		// The right crate gives its second prompt once; each animal takes one food, a fed one takes none.
		Harness.Drag(HardCrate(game, 0), Single(game));
		Harness.Drag(HardCrate(game, 0), Single(game));
		Assert.Equal(1, Harness.SaidVO(round.ROUND_START_VO_2));
		Assert.Equal(1, game.gameCounter.currentCount);
		Assert.True(Single(game).hasItem);
	}

	[Fact]
	public void ExploreRoundEndsAtTwentyOrOnATapOfAFedAnimal()
	{
		GameAtTheZoo game = Load(3);
		ZooAnimal animal = Single(game);

		// Idle, the round's own prompt comes again; a tap before any food does nothing.
		int prompts = Harness.SaidVO(game.currentZooData.ROUND_START_EXPLORE_VO);
		Engine.Run(GameBase.inactiveTimerDefaultTime + 2);
		Assert.True(Harness.SaidVO(game.currentZooData.ROUND_START_EXPLORE_VO) > prompts);
		animal.GetComponent<tk2dUIItem>().Tap();
		Engine.Run(5);
		Assert.Equal(0, game.currentRound);

		// Twenty foods lock the crates and end the round by themselves.
		for (int i = 0; i < 20; i++) Harness.Drag(game.zooCrates.zooCrate1, animal);
		Assert.Equal(20, game.gameCounter.currentCount);
		Assert.Equal(20, animal.numFood);
		Assert.False(game.zooCrates.canCreateDragItems);
		Harness.RoundEnds(game);
		Assert.Equal(1, game.currentRound);
		Assert.Equal(3, game.currentDifficulty);

		// One food and a tap on the animal end the next one early.
		PlayExplore(game);
		Assert.Equal(2, game.currentRound);
	}
}
