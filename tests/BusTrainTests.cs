using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>On a bus or train: loaded from the home screen as the hub's Play does, played by dropping shapes into the machine and pressing its button.</summary>
public class BusTrainTests
{
	/// <summary>Boots to home, loads the game (at the debugger's difficulty, 0 = as a child starts), waits for the first round's voice-over and the shapes.</summary>
	static GameOnABusOrTrain Load(int difficulty = 0)
	{
		GameOnABusOrTrain game = Harness.LoadGame<GameOnABusOrTrain>("GameOnABusOrTrain", difficulty, g => g.currentOnABusOrTrainData.VEHICLE != null
			&& Harness.Logged("VO/OnABusOrTrain/" + (g.currentDifficulty == 1 ? g.currentOnABusOrTrainData.ROUND_START_VO : g.currentDifficulty == 2 ? "bus_train_430_" : "bus_train_443_")));
		Shown(game);
		return game;
	}

	/// <summary>Lets the vehicle's shapes slide in; they can be grabbed once they are there.</summary>
	static void Shown(GameOnABusOrTrain game) { Assert.True(Engine.RunUntil(() => game.shapeRoundLayouts.currentLayout.transform.localPosition == Vector3.zero, 3)); Engine.Step(); }

	static OnABusOrTrainShape[] Shapes(GameOnABusOrTrain game) { return game.shapeRoundLayouts.currentLayout.shapesArray; }

	/// <summary>Presses the shape, drags it onto the machine (false: lets go where it is) and releases it.</summary>
	static void Drop(GameOnABusOrTrain game, OnABusOrTrainShape shape, bool onMachine = true)
	{
		Harness.Drag(shape, onMachine ? game.machine : null);
	}

	/// <summary>Every fitting shape into the machine, until its button blinks.</summary>
	static void Fill(GameOnABusOrTrain game)
	{
		foreach (OnABusOrTrainShape shape in Shapes(game).Where(s => s.answerShape != null)) Drop(game, shape);
		Assert.True(Engine.RunUntil(() => game.machine.machineBtn.isBlinking, 5), "the button did not light");
	}

	/// <summary>Fills the machine and presses its button: the vehicle is built, drives out and the round ends.</summary>
	static void Play(GameOnABusOrTrain game)
	{
		int round = game.currentRound;
		Fill(game);
		game.machine.machineBtn.GetComponent<tk2dUIItem>().Tap();
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.popUp != null, 20), "the round did not end");
		if (game.popUp == null) Shown(game);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameOnABusOrTrain game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			Play(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.currentOnABusOrTrainData.DIFFICULTY);

		// A wrong shape is judged wrong and goes back; the round still ends when the vehicle is built, and the streak is broken.
		Drop(game, Shapes(game)[2]);
		Assert.True(game.userAnsweredWrong);
		Play(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore: the explore slots and frames of the vehicle.
		Play(game);
		Play(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.Equal(3, game.currentOnABusOrTrainData.DIFFICULTY);
		OnABusOrTrainMachineShapesLayout slots = game.machine.roundLayouts.currentLayout;
		Assert.True(slots.frame1.gameObject.activeSelf && slots.shapeAnswersExploreArray.All(a => a.gameObject.activeSelf));
		Assert.DoesNotContain(slots.shapeAnswersArray, a => a.gameObject.activeSelf);

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) Play(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Shown(game);
		Assert.Equal(3, game.currentDifficulty);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) Play(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void ShapesAreJudgedByTheirSlotAndLoadedIntoTheMachine()
	{
		GameOnABusOrTrain game = Load();
		OnABusOrTrainShape[] shapes = Shapes(game);
		Vector3 start = shapes[0].transform.localPosition;

		// Let go where it is (a tap): named, back to its place, not a mistake.
		Drop(game, shapes[0], false);
		Engine.Run(0.5f);
		Assert.False(game.userAnsweredWrong);
		Assert.Equal(start, shapes[0].transform.localPosition);
		Assert.Equal(1, Harness.Said("VO/OnABusOrTrain/bus_train_shape_rectangle_en"));

		// A shape with no slot is wrong: a hint for the wrong shape or for the wrong size, and back to its place.
		Drop(game, shapes[2]);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Harness.Said("VO/OnABusOrTrain/bus_train_428_en"));
		Drop(game, shapes[3]);
		Assert.Equal(1, Harness.Said("VO/OnABusOrTrain/bus_train_429_en"));
		Engine.Run(0.5f);
		Assert.Equal(shapes[3].posStart, shapes[3].transform.localPosition);

		// A fitting shape is named, shrunk to the machine's width (500 wide: to 0.82), hidden in the machine and its slot is filled.
		Drop(game, shapes[0]);
		Assert.Equal(2, Harness.Said("VO/OnABusOrTrain/bus_train_shape_rectangle_en"));
		Assert.Same(game.machine.shapeContainer.transform, shapes[0].transform.parent);
		Assert.True(Engine.RunUntil(() => !shapes[0].gameObject.activeSelf, 3));
		Assert.Equal(0.82f, shapes[0].transform.localScale.x, 2);
		Engine.Run(0.6f);
		Assert.True(shapes[0].answerShape.hasBeenActivated);
		Assert.Equal(Color.yellow, shapes[0].answerShape.sprite.color);

		// With a slot still empty the button stays grey and a press builds nothing.
		Assert.False(game.machine.machineBtn.isBlinking);
		game.machine.machineBtn.GetComponent<tk2dUIItem>().Tap();
		Assert.False(game.machine.gearBig.isRunning);

		// The last one lights the button and asks for it; the press turns the gears, then the door opens and the vehicle comes out.
		Drop(game, shapes[1]);
		Assert.True(Engine.RunUntil(() => game.machine.machineBtn.isBlinking, 5));
		Assert.Equal(1, Harness.Said("VO/OnABusOrTrain/green_button_en"));
		Engine.Run(10.5f);
		Assert.Equal(2, Harness.Said("VO/OnABusOrTrain/green_button_en"));
		game.machine.machineBtn.GetComponent<tk2dUIItem>().Tap();
		Assert.True(game.machine.gearBig.isRunning);
		Assert.False(game.machine.machineBtn.isBlinking);
		Engine.Run(4.1f);
		Assert.False(game.machine.gearBig.isRunning);
		Assert.True(Engine.RunUntil(() => Harness.Logged("SFX/OnABusOrTrain/" + game.currentOnABusOrTrainData.VEHICLE), 4));
		Assert.True(Engine.RunUntil(() => Harness.Logged("VO/OnABusOrTrain/" + game.currentOnABusOrTrainData.ROUND_END_VO + "en"), 2));
		Assert.True(Engine.RunUntil(() => game.currentRound == 1, 5));
	}

	[Fact]
	public void ExploreRoundsAreCopiesOfTheLevelDataAndRefillWhenAllAreUsed()
	{
		// As the start does it: debugParams.txt jumps from home into the game.
		Harness.NoServer();
		Harness.NewDevice();
		Directory.CreateDirectory(Application.dataPath);
		File.WriteAllLines(Path.Combine(Application.dataPath, "debugParams.txt"), new[] { "jumpTo=GameOnABusOrTrain" });
		Player.Boot();
		GameOnABusOrTrain game = null;
		Assert.True(Engine.RunUntil(() => (game = Object.FindObjectOfType<GameOnABusOrTrain>()) != null && game.debugger.canDebug, 40));
		Shown(game);
		int errors = Engine.Errors.Count;

		// The debugger's seventh explore round is the first hard vehicle, with explore's slots; the level data keeps its own entry.
		Player.Tap("ShowHideRadioBtn");
		string label = game.debugger.freeplayRound1Btn.currentBtnText;
		Assert.True(Player.Tap("FreeplayRound1Btn"));
		Assert.Equal(3, game.currentOnABusOrTrainData.DIFFICULTY);
		Assert.Equal("explore", game.currentOnABusOrTrainData.NAME);
		Assert.Equal(label, game.currentOnABusOrTrainData.DEBUG_BTN_NAME);
		Assert.True(game.machine.roundLayouts.currentLayout.frame1.gameObject.activeSelf);

		// In explore a tap on the screen changes the vehicle: twelve taps use every vehicle once, then the rounds are made again.
		List<string> vehicles = new List<string>();
		for (int i = 0; i < 12; i++)
		{
			Shown(game);
			Assert.True(Player.Tap("Machine/ScreenBtn"));
			Engine.Run(1.1f);
			vehicles.Add(game.currentOnABusOrTrainData.VEHICLE);
			Assert.Equal("explore", game.currentOnABusOrTrainData.NAME);
		}
		Assert.Equal(12, vehicles.Distinct().Count());
		Assert.Equal(12, OnABusOrTrainLevelData.onABusOrTrainDictionaryExplore.Count);
		Assert.Equal(6, OnABusOrTrainLevelData.onABusOrTrainDictionaryEasy.Count);
		Assert.All(OnABusOrTrainLevelData.onABusOrTrainDictionary, e => Assert.Equal(e.Key, e.Value.NAME));
		Assert.Equal(errors, Engine.Errors.Count);
		Assert.Equal(6, game.currentRound);
	}

	[Fact]
	public void IdleRepeatsTheRoundsHelpAndTheScreenTapWorksOnlyInExplore()
	{
		// Easy: a screen tap changes nothing.
		GameOnABusOrTrain game = Load();
		string vehicle = game.currentOnABusOrTrainData.VEHICLE;
		Player.Tap("Machine/ScreenBtn");
		Engine.Run(2.5f);
		Assert.Equal(vehicle, game.currentOnABusOrTrainData.VEHICLE);

		// Hard: idle repeats the hard intro, as the hard entries have no prompt of their own.
		game = Load(2);
		Assert.Equal(3, game.numCorrectRounds);
		int prompts = Harness.Said("VO/OnABusOrTrain/bus_train_430_en");
		Engine.Run(GameBase.inactiveTimerDefaultTime + 2);
		Assert.True(Harness.Said("VO/OnABusOrTrain/bus_train_430_en") > prompts);

		// Explore: idle repeats the explore intro, not the hard one.
		game = Load(3);
		prompts = Harness.Said("VO/OnABusOrTrain/bus_train_443_en");
		Engine.Run(GameBase.inactiveTimerDefaultTime + 2);
		Assert.True(Harness.Said("VO/OnABusOrTrain/bus_train_443_en") > prompts);
		Assert.Equal(0, Harness.Said("VO/OnABusOrTrain/bus_train_430_en"));
	}
}
