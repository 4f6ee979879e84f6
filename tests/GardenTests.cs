using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>In the Garden: seeds dragged from the packets onto the plots, the reward animal, the rounds.</summary>
public class GardenTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameInTheGarden Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameInTheGarden>("GameInTheGarden", difficulty, game => game.currentGardenData != null
			&& Harness.Logged("VO/InTheGarden/" + (difficulty == 4 ? game.introVOFreeplay : game.currentGardenData.ROUND_START_VO)));
	}

	static GardenDirt[] Plots(GameInTheGarden game) { return game.dirtContainer.dirtArray.ToArray(); }

	static GardenSeedPacket[] Packets(GameInTheGarden game) { return game.seedPacketContainer.seedPacketsArray.ToArray(); }

	static void Drop(GardenSeedPacket packet, GardenDirt plot) { Drop(packet, plot.transform.position); }

	/// <summary>Presses the packet, drags the seed (held 100 above the pointer) to a point of the world and lets go.</summary>
	static void Drop(GardenSeedPacket packet, Vector3 world)
	{
		Harness.Drag(packet, Camera.main.WorldToScreenPoint(world) - new Vector3(0, 100, 0));
	}

	/// <summary>The packet a plot takes: its own flower, or (a plot the child sets) one not used yet.</summary>
	static GardenSeedPacket Right(GameInTheGarden game, GardenDirt plot)
	{
		return Packets(game).First(p => plot.flowerIsSet ? p.flowerIDNum == plot.flowerID && p.flowerColor == plot.flowerColor || plot.flowerID == 0 : !p.hasBeenUsedToSetDirt);
	}

	static GardenSeedPacket Wrong(GameInTheGarden game, GardenDirt plot)
	{
		return Packets(game).First(p => p.flowerIDNum != plot.flowerID || p.flowerColor != plot.flowerColor);
	}

	static void Plant(GameInTheGarden game, GardenDirt plot)
	{
		Drop(Right(game, plot), plot);
		Assert.True(Engine.RunUntil(() => plot.flowerHasGrown, 3, 0.05f));
	}

	/// <summary>A right seed on every empty plot, then the reward animal and the next round (or the pop-up).</summary>
	static void PlayRound(GameInTheGarden game)
	{
		int round = game.currentRound, difficulty = game.currentDifficulty;
		foreach (GardenDirt plot in Plots(game).Where(p => !p.isExample)) Plant(game, plot);
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.currentDifficulty != difficulty || game.popUp != null, 30, 0.05f), "the round did not end");
		Engine.Run(1);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreToFreeplayAndThePopUp()
	{
		GameInTheGarden game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal(1, Harness.SaidVO(game.introVOEasy));
		Assert.Equal(16, Plots(game).Length);
		Assert.Equal(6, Packets(game).Length);
		// Each example flower grows once, with one grow sound.
		Engine.Run(5);
		Assert.Equal(Plots(game).Count(p => p.isExample), Harness.Said("SFX/InTheGarden/in_the_garden_grow"));

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			PlayRound(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Contains(game.currentGardenData.PATTERN_TYPE, new[] { "COMPLETE", "EXTEND" });

		// A wrong seed is judged wrong: the round still ends when every plot has grown, and the streak is broken.
		GardenDirt gap = Plots(game).First(p => !p.isExample);
		Drop(Wrong(game, gap), gap);
		Assert.True(game.userAnsweredWrong);
		PlayRound(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore.
		PlayRound(game);
		PlayRound(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.True(game.currentGardenData.USER_CREATES_ANSWER);

		// Three explore rounds move to freeplay: twenty empty plots, any seed on any plot.
		for (int r = 0; r < 3; r++) PlayRound(game);
		Assert.Equal(4, game.currentDifficulty);
		Assert.Equal(20, Plots(game).Length);
		Assert.Equal(1, Harness.SaidVO(game.introVOFreeplay));

		// Every third freeplay garden brings the keep-playing pop-up: Yes plays on.
		PlayRound(game);
		PlayRound(game);
		Assert.Null(game.popUp);
		PlayRound(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(4, game.currentDifficulty);
		Assert.Equal(20, Plots(game).Count(p => !p.flowerHasGrown));

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayRound(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void WrongSeedsAreRefusedAndTheRingHints()
	{
		GameInTheGarden game = Load();
		GardenDirt plot = Plots(game).First(p => !p.isExample);
		GardenDirt example = Plots(game)[0];
		Engine.Run(3);
		Assert.Same(plot, game.dirtContainer.nextDirtAnswer);

		// A seed let go on an example plot or off the plots is taken back and is not a mistake.
		Drop(Right(game, plot), example);
		Drop(Right(game, plot), new Vector3(0, 600, 0));
		Engine.Run(0.5f);
		Assert.False(game.userAnsweredWrong);
		Assert.Empty(Object.FindObjectsOfType<GardenSeed>());
		Assert.Equal("flower_" + example.flowerID + "_" + example.flowerColor, example.GetComponentInChildren<GardenFlower>().name);

		// Another flower is wrong: the round's own wrong-answer line, the seed taken back, and the ring on the plot 4 s later.
		Drop(Wrong(game, plot), plot);
		Assert.True(game.userAnsweredWrong);
		Assert.Contains(game.currentGardenData.ROUND_WRONG_ANSWER_VO, v => Harness.SaidVO(v) == 1);
		Engine.Run(0.5f);
		Assert.Empty(Object.FindObjectsOfType<GardenSeed>());
		Assert.False(plot.processingSeed);
		Assert.Null(game.whiteRing);
		Engine.Run(4);
		Assert.NotNull(game.whiteRing);
		Assert.Same(game.dirtContainer.transform, game.whiteRing.transform.parent);
		Assert.Equal(plot.transform.localPosition.x, game.whiteRing.transform.localPosition.x);

		// The right one takes the ring away and grows on the plot.
		Plant(game, plot);
		Assert.Null(game.whiteRing);
		Assert.Equal(plot.flowerID, plot.GetComponentInChildren<GardenFlower>().flowerTypeID);
		Assert.Same(Plots(game).First(p => !p.flowerHasGrown), game.dirtContainer.nextDirtAnswer);
	}

	[Fact]
	public void PlotsRepeatThePatternAndThePacketsHoldTheAnswers()
	{
		// Hard: the pattern's plots repeat every two or three, the gaps as the round's flags, each gap has its packet.
		GameInTheGarden game = Load(2);
		GardenData round = game.currentGardenData;
		Assert.Equal(3, game.numCorrectRounds);
		int length = round.PATTERN == "AB" ? 2 : 3;
		GardenDirt[] plots = Plots(game);
		Assert.Equal(round.NUM_DIRT_PER_ROW, plots.Length);
		for (int i = 0; i < plots.Length; i++)
		{
			Assert.Equal(round.EXAMPLE_ARRAY[i], plots[i].isExample);
			Assert.Equal(round.DIRT_FLOWER_TYPES[i % length], plots[i].flowerID);
			Assert.Equal(round.DIRT_FLOWER_COLORS[i % length], plots[i].flowerColor);
			Assert.NotNull(Right(game, plots[i]));
		}
		Assert.Single(round.SAME_FLOWER_TYPE ? round.DIRT_FLOWER_TYPES.Distinct() : round.DIRT_FLOWER_COLORS.Distinct());
		Assert.Equal(6, Packets(game).Select(p => p.flowerIDNum + p.flowerColor).Distinct().Count());

		// Explore: the child makes the pattern up from packets that hold none of the example's flowers.
		game = Load(3);
		round = game.currentGardenData;
		length = round.PATTERN == "AB" ? 2 : 3;
		plots = Plots(game);
		Assert.Equal("TRANSLATE", round.PATTERN_TYPE);
		Assert.DoesNotContain(Packets(game), k => plots.Any(p => p.isExample && p.flowerID == k.flowerIDNum && p.flowerColor == k.flowerColor));
		GardenDirt first = plots[round.NUM_DIRT_PER_ROW];
		Assert.False(first.flowerIsSet);

		// The first seed on a plot sets every plot of its place in the pattern, each plot's own flower with it.
		GardenSeedPacket packet = Right(game, first);
		Plant(game, first);
		Assert.True(packet.hasBeenUsedToSetDirt);
		foreach (GardenDirt same in new[] { plots[first.indexNum + length], plots[first.indexNum + 2 * length] })
		{
			Assert.True(same.flowerIsSet);
			Assert.Equal(packet.flowerIDNum + packet.flowerColor, same.flowerID + same.flowerColor);
			Assert.Equal(packet.flowerIDNum, same.GetComponentInChildren<GardenFlower>().flowerTypeID);
			Assert.False(same.flowerHasGrown);
		}
		Assert.Equal(0, game.dirtContainer.gardenDirt.gardenFlower.flowerTypeID);

		// A packet that set a place cannot set another.
		GardenDirt next = plots[first.indexNum + 1];
		Assert.False(game.userAnsweredWrong);
		Drop(packet, next);
		Assert.True(game.userAnsweredWrong);
		Assert.False(next.flowerIsSet);
	}

	[Fact]
	public void TheRewardAnimalHopsAlongTheAnswerRowToTheNextRound()
	{
		GameInTheGarden game = Load();
		Assert.Equal("AB", game.currentGardenData.PATTERN);
		game.rewardTypes = new[] { "chicken", "bee" };
		GardenDirt[] row = Plots(game).Skip(8).ToArray();
		foreach (GardenDirt plot in row) Plant(game, plot);
		GardenRewardItem item = null;
		Assert.True(Engine.RunUntil(() => (item = Object.FindObjectOfType<GardenRewardItem>()) != null, 2));
		Assert.True(item.chicken.gameObject.activeSelf);
		Assert.False(item.rabbit.gameObject.activeSelf);
		Assert.False(game.seedPacketContainer.canGrabSeed);

		// One note a plot, the pattern's two notes in turn; then the packets go down and the next round comes.
		lock (Debug.Lines) Debug.Lines.Clear();
		Assert.True(Engine.RunUntil(() => game.currentRound == 1, 15, 0.05f));
		string[] notes;
		lock (Debug.Lines) notes = Debug.Lines.Where(l => l.Contains("seed_drop_")).Select(l => l.Substring(l.IndexOf("seed_drop_") + 10, 1)).ToArray();
		Assert.Equal(row.Length, notes.Length);
		Assert.Contains(notes[0], new[] { "1", "2" });
		Assert.Contains(notes[1], new[] { "3", "4" });
		Assert.Equal(string.Concat(Enumerable.Repeat(notes[0] + notes[1], 4)), string.Concat(notes));
		Assert.True(item == null);
		Assert.Equal(1, game.rewardCounter);
	}

	[Fact]
	public void SixEasyRoundsGoStraightToFreeplay()
	{
		GameInTheGarden game = Load();
		for (int r = 1; r <= 6; r++)
		{
			if (r % 3 == 0)
			{
				GardenDirt plot = Plots(game).First(p => !p.isExample);
				Drop(Wrong(game, plot), plot);
			}
			PlayRound(game);
			Assert.Equal(r < 6 ? 1 : 4, game.currentDifficulty);
		}
		Assert.Equal("freeplay", game.currentGardenData.NAME);
		Assert.Equal(6, Packets(game).Length);
	}
}
