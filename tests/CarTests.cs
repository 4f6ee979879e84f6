using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>In the Car: road signs drive in; the child taps the one that matches the GPS; explore names them.</summary>
public class CarTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameInTheCar Load(int difficulty = 0)
	{
		seen.Clear();
		return Harness.LoadGame<GameInTheCar>("GameInTheCar", difficulty, g => g.currentCarRoundData != null && Harness.Logged("VO/InTheCar/" + g.currentCarRoundData.ROUND_START_VO));
	}

	static readonly HashSet<CarRoadSign> seen = new HashSet<CarRoadSign>();

	/// <summary>The signs the game spawns from now on, in order, until they pass the test.</summary>
	static List<CarRoadSign> Spawned(Func<List<CarRoadSign>, bool> done, float seconds = 40)
	{
		List<CarRoadSign> signs = new List<CarRoadSign>();
		seen.UnionWith(Object.FindObjectsOfType<CarRoadSign>());
		Assert.True(Engine.RunUntil(() =>
		{
			foreach (CarRoadSign s in Object.FindObjectsOfType<CarRoadSign>()) if (seen.Add(s)) signs.Add(s);
			return signs.Count > 0 && done(signs);
		}, seconds, 0.05f), "no such sign came");
		return signs;
	}

	static CarRoadSign Next(Func<CarRoadSign, bool> pick) { return Spawned(l => pick(l.Last())).Last(); }

	/// <summary>What the GPS asks for: a colour or shape by the sign's id, a number by the highway sign's own number.</summary>
	static bool Right(CarRoundData round, CarRoadSign sign)
	{
		CarSignData data = sign.currentCarSignData;
		return round.ROUND_TYPE == "number" ? data.SIGN_ID == 11 && data.SIGN_NUMBER == round.ROUND_NUMBER : round.SIGN_ANSWER_OPTIONS.Contains(data.SIGN_ID);
	}

	static void Tap(CarRoadSign sign) { sign.GetComponent<tk2dUIItem>().Tap(); }

	/// <summary>Waits for a right sign, taps it and waits for the next round.</summary>
	static void PlayRound(GameInTheCar game)
	{
		CarRoundData data = game.currentCarRoundData;
		Tap(Next(s => Right(data, s)));
		Harness.RoundEnds(game);
	}

	static CarRoadSign Sign(GameInTheCar game, int id, int number, string side)
	{
		CarRoadSign sign = Object.Instantiate(game.carRoadSign) as CarRoadSign;
		sign.currentCarRoundData = game.currentCarRoundData;
		sign.transform.parent = game.signContainer.transform;
		sign.initRoadSign(CarLevelData.carSignDictionary[id], number, side);
		return sign;
	}

	/// <summary>The debug panel's round button of that name.</summary>
	static void PickRound(GameInTheCar game, string name)
	{
		Player.Tap("ShowHideRadioBtn");
		Assert.True(Player.Tap(Object.FindObjectsOfType<PMRadioBtn>().First(b => b.currentBtnText == name).name));
		Assert.Equal(name, game.currentCarRoundData.DEBUG_BTN_NAME);
		Assert.True(Engine.RunUntil(() => game.runSpawnTimers, 5));
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndThePopUp()
	{
		GameInTheCar game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal(1, Harness.SaidVO(game.introVOEasy));

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			PlayRound(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.currentCarRoundData.DIFFICULTY);

		// A wrong sign is judged wrong and the round goes on; the streak is broken when it ends.
		CarRoundData hard = game.currentCarRoundData;
		Tap(Next(s => !Right(hard, s)));
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(3, game.currentRound);
		PlayRound(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore: the GPS is off, and each tap names the sign.
		PlayRound(game);
		PlayRound(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.True(Engine.RunUntil(() => game.runSpawnTimers, 5));
		Assert.False(game.carGPS.screen.gameObject.activeSelf || game.carGPS.shape.gameObject.activeSelf || game.carGPS.txtNumber.gameObject.activeSelf);
		for (int set = 0; set < 2; set++)
		{
			// The third tap brings the keep-playing pop-up once its name is said.
			for (int t = 0; t < 3; t++)
			{
				CarRoadSign sign = Next(s => true);
				int said = Harness.SaidVO(sign.currentCarSignData.SIGN_VO_NAME);
				Tap(sign);
				Engine.Step();
				Assert.Equal(said + 1, Harness.SaidVO(sign.currentCarSignData.SIGN_VO_NAME));
				if (t < 2) Assert.True(game.popUp == null);
			}
			Assert.True(Engine.RunUntil(() => game.popUp != null, 2));
			if (set == 0)
			{
				Harness.AnswerPopUp(game, true);
				Assert.Equal(3, game.currentDifficulty);
				Assert.Equal(0, game.signCount);
			}
		}
		// The horn is quiet under the pop-up; No returns to the hub.
		int honks = Harness.Said("SFX/InTheCar/honk");
		Player.Tap("Horn");
		Assert.Equal(honks, Harness.Said("SFX/InTheCar/honk"));
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void EachSignIsJudgedByItsOwnNumberAndTakesOneTap()
	{
		GameInTheCar game = Load(2);
		PickRound(game, "NUMBER: 3");
		Assert.True(game.carGPS.txtNumber.gameObject.activeSelf);
		Assert.Equal("3", game.carGPS.txtNumber.text);
		Assert.False(game.carGPS.shape.gameObject.activeSelf);

		// Two highway signs: each keeps its own number; the table's entry keeps none.
		CarRoadSign three = Sign(game, 11, 3, "right");
		CarRoadSign seven = Sign(game, 11, 7, "left");
		CarRoadSign gas = Sign(game, 4, 3, "left");
		Assert.Equal(3, three.currentCarSignData.SIGN_NUMBER);
		Assert.Equal(0, CarLevelData.carSignDictionary[11].SIGN_NUMBER);
		Assert.Equal("7", seven.txtNumber.text);
		Assert.True(seven.txtNumber.gameObject.activeSelf);
		Assert.False(gas.txtNumber.gameObject.activeSelf);

		// Another number is wrong; so is another sign; a sign counts one tap.
		Tap(seven);
		Assert.True(game.userAnsweredWrong);
		Func<int> wrongs = () => Harness.SaidVO("in_the_car_483_") + Harness.SaidVO("in_the_car_486_");
		Assert.Equal(1, wrongs());
		Tap(seven);
		Assert.Equal(1, wrongs());
		Tap(gas);
		Assert.Equal(2, wrongs());

		// The round's number is right: honk, the car slows, two rabbits or birds come out by the sign, taps stop counting.
		int round = game.currentRound;
		Tap(three);
		Assert.False(game.runSpawnTimers);
		Assert.True(game.carRoad.slowDown);
		Assert.Equal(1, Harness.Said("SFX/InTheCar/honk"));
		Component[] animals = three.GetComponentsInChildren<Rabbit>().Cast<Component>().Concat(three.GetComponentsInChildren<Bird>()).ToArray();
		Assert.Equal(2, animals.Length);
		Assert.All(animals, a => Assert.True(a.GetComponent<tk2dSprite>().FlipX));
		float x = animals[0].transform.localPosition.x;
		Tap(Sign(game, 11, 3, "left"));
		Assert.Equal(1, Harness.Said("SFX/InTheCar/honk"));
		Engine.Run(0.3f);
		Assert.NotEqual(x, animals[0].transform.localPosition.x);
		Assert.True(Engine.RunUntil(() => game.currentRound != round, 5));
		Assert.Equal(1, Harness.SaidVO("in_the_car_494_"));
	}

	[Fact]
	public void SignsComeInAndARightOneIsForcedAfterFourOthers()
	{
		GameInTheCar game = Load();
		PickRound(game, "SHAPE: CIRCLE");
		Assert.Equal("car_gps_circle", game.carGPS.shape.GetCurrentSpriteDef().name);
		Assert.True(Engine.RunUntil(() => game.carGPS.currentAlpha == 1, 2));

		// Never more than four signs in a row without a circle; only the highway sign shows its number.
		CarRoundData round = game.currentCarRoundData;
		List<CarRoadSign> signs = Spawned(l => l.Count >= 16, 80);
		int run = 0;
		foreach (CarRoadSign s in signs)
		{
			run = Right(round, s) ? 0 : run + 1;
			Assert.True(run <= 4);
			Assert.Equal(s.currentCarSignData.SIGN_ID == 11, s.txtNumber.gameObject.activeSelf);
		}
		Assert.Contains(signs, s => s.roadSide == "left");
		Assert.Contains(signs, s => s.roadSide == "right");
		Assert.NotEmpty(Object.FindObjectsOfType<CarTree>());

		// They drive toward the car, growing and sliding to their side.
		RoadsideObject first = signs[0].GetComponent<RoadsideObject>();
		Assert.True(first.distance > 20);
		Assert.True(first.transform.localScale.x > 0.1f);
		Assert.True(first.transform.localPosition.y < 882);

		// The car's speed can be tweened.
		game.updateCarSpeed(0.5f, 12);
		Engine.Run(0.6f);
		Assert.Equal(12f, game.carSpeed);
		Assert.False(Harness.Logged("no tweenable"));
	}

	[Fact]
	public void HornSpeakerIdleAndBackButton()
	{
		GameInTheCar game = Load();
		string start = game.currentCarRoundData.ROUND_START_VO;
		Player.Tap("Horn");
		Assert.Equal(1, Harness.Said("SFX/InTheCar/honk"));

		// The round's start line was said once; the speaker button says it again, going idle a third time; Escape leaves.
		Assert.Equal(1, Harness.SaidVO(start));
		game.speakerBtn.Tap();
		Engine.Step();
		Assert.Equal(2, Harness.SaidVO(start));
		Engine.Run(GameBase.inactiveTimerDefaultTime + 3, 0.05f);
		Assert.Equal(3, Harness.SaidVO(start));
		Input.PressKey(KeyCode.Escape);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
	}
}
