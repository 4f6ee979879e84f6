using System.Linq;
using Vectrosity;
using UnityEngine;
using Xunit;

/// <summary>Bath Time: letters traced dot by dot, the toys, explore's buttons, freeplay drawing on the mirror.</summary>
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

	/// <summary>A stroke on the mirror: a press on the drawer, the pointer held through these screen points, let go.</summary>
	static void Stroke(GameBathTime game, params Vector3[] points)
	{
		tk2dUIItem mirror = game.bathTimeMirror.bathTimeDrawer.mirrorBtn;
		Input.SetMouse(points[0], true);
		Engine.Step();
		mirror.Press();
		foreach (Vector3 p in points)
		{
			Input.SetMouse(p, true);
			Engine.Step();
		}
		Input.SetMouse(points[points.Length - 1], false);
		Engine.Step();
		mirror.Release();
	}

	static void Draw(GameBathTime game) { Stroke(game, new Vector3(900, 1000, 0), new Vector3(1000, 1020, 0), new Vector3(1100, 1040, 0)); }

	/// <summary>In explore, a tap on the water brings the round's toys and letter in.</summary>
	static void Explore(GameBathTime game)
	{
		Assert.False(game.bathTimeWater.animationContainer.gameObject.activeSelf);
		Player.Tap("WaterBtn");
		Assert.Equal("Letter" + game.bathTimeMirror.bathTimeLetters.currentBathTimeData.LETTER, Letter(game).name);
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
		Player.Tap("WaterBtn");
		Assert.True(Engine.RunUntil(() => CanTrace(game), 5));
		BathTimeAnimation shown = toys.anim1;
		Player.Tap("ToothbrushBtn");
		Assert.True(Engine.RunUntil(() => !toys.gameObject.activeSelf, 5));
		Assert.True(shown == null);
		Assert.Equal(0, game.currentRound);
		Explore(game);
		Explore(game);
		Assert.Equal(4, game.currentDifficulty);

		for (int set = 0; set < 2; set++)
		{
			for (int i = 0; i < 3; i++)
			{
				Assert.True(game.bathTimeMirror.bathTimeDrawer.gameObject.activeInHierarchy);
				Draw(game);
				Assert.Single(game.bathTimeMirror.bathTimeDrawer.linesArrayList);
				Player.Tap(i % 2 == 0 ? "WaterBtn" : "ToothbrushBtn");
			}
			Assert.NotNull(game.popUp);
			Assert.Empty(game.bathTimeMirror.bathTimeDrawer.linesArrayList);
			Player.Tap(set == 0 ? "YesBtn" : "NoBtn");
			Engine.Run(1);
		}
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 5));
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace.Contains("BathTime"));
	}

	/// <summary>Freeplay, reached by the debug panel's round button: what counts as a drawing, the mirror's edges, the reminders.</summary>
	[Fact]
	public void FreeplayEndsOnlyOnADrawnLineKeptInsideTheMirror()
	{
		GameBathTime game = Enter();
		Player.Tap("ShowHideRadioBtn");
		Assert.True(Player.Tap("FreeplayRound1Btn"));
		Assert.True(Engine.RunUntil(() => game.bathTimeMirror.bathTimeDrawer.gameObject.activeInHierarchy, 5));
		Assert.Equal(4, game.currentDifficulty);
		BathTimeDrawer drawer = game.bathTimeMirror.bathTimeDrawer;
		Assert.False(game.bathTimeMirror.bathTimeLetters.gameObject.activeSelf);
		Assert.False(game.speakerBtn.gameObject.activeSelf);

		Player.Tap("WaterBtn");
		Stroke(game, new Vector3(1024, 1000, 0));
		Assert.Single(drawer.pointsArrayList);
		Assert.Empty(drawer.linesArrayList);
		Player.Tap("WaterBtn");
		Assert.Equal(0, game.currentRound);
		Assert.True(drawer.gameObject.activeInHierarchy);

		Stroke(game, new Vector3(1950, 1450, 0), new Vector3(2000, 1500, 0));
		VectorLine line = Assert.IsType<VectorLine>(Assert.Single(drawer.linesArrayList));
		Assert.Equal(2, line.points2.Count);
		Assert.All(line.points2, p => Assert.Equal(new Vector2(785, 250 + 375), p));

		int reminders = Debug.Lines.Count(l => l.Contains("bath_time_32_en"));
		Engine.Run(GameBase.inactiveTimerDefaultTime + 1, 0.1f);
		Assert.True(Debug.Lines.Count(l => l.Contains("bath_time_32_en")) > reminders);
		Player.Tap("WaterBtn");
		Assert.Equal(1, game.currentRound);
		Assert.Empty(drawer.linesArrayList);
	}
}
