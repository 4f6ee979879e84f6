using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Bath Time (issue 11): letters traced dot by dot, the toys, explore's buttons, freeplay drawing on the mirror.</summary>
public class BathTimeTests
{
	/// <summary>Boots to the home screen, loads the game as the hub's Play does, and waits until the first letter can be traced.</summary>
	static GameBathTime Enter()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 40, 0.05f));
		Engine.Run(1);
		Application.LoadLevel("GameBathTime");
		GameBathTime game = null;
		Assert.True(Engine.RunUntil(() => (game = Object.FindObjectOfType<GameBathTime>()) != null && CanTrace(game), 10));
		return game;
	}

	static BathTimeLetter Letter(GameBathTime game) { return game.bathTimeMirror.bathTimeLetters.currentLetter; }

	static bool CanTrace(GameBathTime game) { return Letter(game) != null && Letter(game).gameObject.activeInHierarchy && Letter(game).currentLine != null; }

	/// <summary>A touch held on the dot for a frame, then let go.</summary>
	static void Touch(BathTimeDot dot)
	{
		Vector3 at = Camera.main.WorldToScreenPoint(dot.transform.position);
		Input.SetMouse(at, true);
		Engine.Step();
		Input.SetMouse(at, false);
		Engine.Step();
	}

	/// <summary>Touches every line's dots in turn and waits for the toys to leave and the next round (or difficulty) to start.</summary>
	static void Trace(GameBathTime game)
	{
		Assert.True(Engine.RunUntil(() => CanTrace(game), 5));
		int round = game.currentRound, difficulty = game.currentDifficulty;
		foreach (BathTimeLetterLine line in Letter(game).letterLines) foreach (BathTimeDot dot in line.dots) Touch(dot);
		Assert.True(Letter(game).checkAllLines());
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.currentDifficulty != difficulty, 10));
	}

	/// <summary>A stroke on the mirror: a press on the drawer, the pointer moved across it, let go.</summary>
	static void Draw(GameBathTime game)
	{
		Input.SetMouse(new Vector3(800, 1000, 0), true);
		Engine.Step();
		game.bathTimeMirror.bathTimeDrawer.mirrorBtn.Press();
		for (int i = 1; i <= 4; i++)
		{
			Input.SetMouse(new Vector3(800 + i * 100, 1000 + i * 20, 0), true);
			Engine.Step();
		}
		Input.SetMouse(new Vector3(1200, 1080, 0), false);
		Engine.Step();
		game.bathTimeMirror.bathTimeDrawer.mirrorBtn.Release();
	}

	/// <summary>In explore, a tap on the water brings the round's toys and letter in.</summary>
	static void Explore(GameBathTime game)
	{
		Assert.False(game.bathTimeWater.animationContainer.gameObject.activeSelf);
		Player.Tap("WaterBtn");
		Assert.Equal(Letter(game).name, "Letter" + game.bathTimeMirror.bathTimeLetters.currentBathTimeData.LETTER);
		Trace(game);
	}

	[Fact]
	public void LettersTracedMoveToHardThenExploreThenFreeplayAndThePopUp()
	{
		GameBathTime game = Enter();
		BathTimeAnimationContainer toys = game.bathTimeWater.animationContainer;
		string name = game.bathTimeMirror.bathTimeLetters.currentBathTimeData.NAME;
		Assert.Equal(new[] { name + "Big(Clone)", name + "Small(Clone)" }, new[] { toys.anim1.name, toys.anim2.name });
		Assert.True(toys.anim1.isBig);
		Assert.False(game.waterBtn.gameObject.activeSelf);

		BathTimeDot[] dots = Letter(game).letterLines[0].dots;
		Touch(dots[1]);
		Assert.False(dots[1].hasBeenDrawn);
		Touch(dots[0]);
		Assert.True(dots[0].hasBeenDrawn);
		Assert.True(dots[0].letterPiece.activeSelf);
		Assert.True(dots[1].canDraw);
		Touch(dots[1]);
		Assert.True(dots[1].hasBeenDrawn);

		for (int i = 0; i < 3; i++) Trace(game);
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.bathTimeMirror.bathTimeLetters.currentBathTimeData.DIFFICULTY);
		for (int i = 0; i < 3; i++) Trace(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);

		Assert.True(game.waterBtn.gameObject.activeSelf && game.toothbrushBtn.gameObject.activeSelf);
		Explore(game);
		Explore(game);
		Assert.Equal(4, game.currentDifficulty);

		for (int i = 0; i < 3; i++)
		{
			Assert.True(game.bathTimeMirror.bathTimeDrawer.gameObject.activeInHierarchy);
			Player.Tap("WaterBtn");
			Assert.Equal(i, game.currentRound);
			Draw(game);
			Assert.Single(game.bathTimeMirror.bathTimeDrawer.linesArrayList);
			Player.Tap("ToothbrushBtn");
		}
		Assert.NotNull(game.popUp);
		Assert.Empty(game.bathTimeMirror.bathTimeDrawer.linesArrayList);
		Player.Tap("NoBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 5));
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace.Contains("BathTime"));
	}
}
