using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>At a Party: toys dragged into boxes, turned to fit, tapped; smoke, confetti and the rounds.</summary>
public class PartyTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameAtAParty Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameAtAParty>("GameAtAParty", difficulty, game => game.currentPartyData != null
			&& Harness.Logged("VO/ATAParty/" + game.currentPartyData.ROUND_START_VO));
	}

	static PartyRound Round(GameAtAParty game) { return game.partyRoundsContainer.currentPartyRound; }

	/// <summary>Once the toy has come in, presses it, drags it onto the target (null: the middle of the screen) and lets go.</summary>
	static void Drag(PartyToy toy, Component target)
	{
		Assert.True(Engine.RunUntil(() => toy.canGrab, 3));
		Harness.Drag(toy, Camera.main.WorldToScreenPoint(target == null ? Vector3.zero : target.transform.position));
	}

	/// <summary>Waits until the three toys have come in, then taps one.</summary>
	static void TapToy(PartyRound round, PartyToy toy)
	{
		PartyToy[] toys = { round.answerToy, round.extraToy1, round.extraToy2 };
		Assert.True(Engine.RunUntil(() => toys.All(t => t.transform.localPosition == t.posShow), 3));
		Engine.Step();
		toy.GetComponent<tk2dUIItem>().Tap();
	}

	/// <summary>Turns the toy sitting in the box one step and waits out the turn.</summary>
	static void Turn(PartyToy toy)
	{
		toy.GetComponent<tk2dUIItem>().Tap();
		Engine.Run(0.5f);
	}

	static void PlayEasy(GameAtAParty game)
	{
		Drag(Round(game).answerToy, Round(game).answerBox);
		Harness.RoundEnds(game, 15);
	}

	static void PlayHard(GameAtAParty game)
	{
		PartyToy toy = Round(game).answerToy;
		Drag(toy, Round(game).answerBox);
		Assert.True(Engine.RunUntil(() => toy.rotationEnabled, 2));
		Turn(toy);
		Turn(toy);
		Harness.RoundEnds(game, 15);
	}

	static void PlayExplore(GameAtAParty game)
	{
		TapToy(Round(game), Round(game).answerToy);
		Harness.RoundEnds(game, 15);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameAtAParty game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		Assert.Equal(1, Harness.SaidVO(game.introVOEasy));

		// A wrong box is judged wrong: the round goes on, ends with the right box, and the streak is broken.
		Drag(Round(game).answerToy, Round(game).extraBox);
		Assert.True(game.userAnsweredWrong);
		PlayEasy(game);
		Assert.Equal(1, game.currentRound);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Three right rounds in a row move to hard.
		for (int r = 2; r <= 4; r++)
		{
			PlayEasy(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Engine.Step();
		Assert.Equal(1, Harness.SaidVO(game.introVOHard));

		// Six rounds move to explore.
		PlayHard(game);
		Assert.Equal(2, game.currentDifficulty);
		PlayHard(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.Equal(3, game.currentPartyData.DIFFICULTY);

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(3, game.currentRound);
		Assert.True(Round(game).answerToy.gameObject.activeInHierarchy);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void EasyDropsAreJudgedByTheBoxAndTheRightOneBecomesTheGift()
	{
		GameAtAParty game = Load();
		PartyRound round = Round(game);
		PartyToy toy = round.answerToy;
		Assert.Null(round.extraToy1);
		Assert.False(round.partyGift.gameObject.activeSelf);

		// Let go off the boxes: back to its place, no mistake.
		Drag(toy, null);
		Assert.False(game.userAnsweredWrong);
		Assert.True(Engine.RunUntil(() => toy.canGrab, 2));
		Assert.Equal(toy.posShow, toy.transform.localPosition);

		// The other box: wrong, the round's own wrong line, and back again.
		Drag(toy, round.extraBox);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Harness.SaidVO("at_a_party_253_") + Harness.SaidVO("at_a_party_254_"));
		Assert.True(Engine.RunUntil(() => toy.canGrab, 2));
		Assert.Equal(toy.posShow, toy.transform.localPosition);

		// The right box: the toy drops in, the smoke swaps toy and box for the gift, the confetti falls, the round ends.
		Drag(toy, round.answerBox);
		Assert.False(toy.canGrab);
		Assert.True(Engine.RunUntil(() => game.confettiEmitter != null, 3));
		Assert.Equal(toy.posEnd, toy.transform.localPosition);
		Assert.Equal(200, game.confettiEmitter.GetComponentsInChildren<ConfettiParticle>().Length);
		Assert.True(Engine.RunUntil(() => round.smokeEmitter.smokeIsShowing, 2));
		Assert.True(round.partyGift.gameObject.activeSelf);
		Assert.False(toy.gameObject.activeSelf || round.answerBox.gameObject.activeSelf);
		Assert.False(game.debugger.canDebug);
		Harness.RoundEnds(game, 15);
		Assert.True(game.confettiEmitter == null);
		Assert.Empty(Object.FindObjectsOfType<ConfettiParticle>());
		Assert.Equal(round.partyGift.posOffScreen, round.partyGift.transform.localPosition);
		Assert.False(round.gameObject.activeSelf);
		Assert.True(game.debugger.canDebug);
	}

	[Fact]
	public void HardToyIsTurnedUntilItFits()
	{
		GameAtAParty game = Load(2);
		PartyRound round = Round(game);
		PartyToy toy = round.answerToy;
		Assert.Equal(3, game.numCorrectRounds);
		Assert.Null(round.extraBox);

		// Only the answer toy can be grabbed; dropped in the box it sits there at its start angle.
		Drag(toy, round.answerBox);
		Assert.False(round.extraToy1.canGrab || round.extraToy2.canGrab);
		Assert.True(Engine.RunUntil(() => toy.rotationEnabled, 2));
		Assert.Equal(toy.posEnd, toy.transform.localPosition);
		Assert.Equal(-270, toy.currentRotation);

		// A tap turns it 45 degrees; left there 2 s, it does not fit yet: a wrong line, and it can turn on.
		Turn(toy);
		Assert.Equal(-315, toy.currentRotation);
		Engine.Run(2);
		Assert.Equal(1, Harness.SaidVO("at_a_party_264_") + Harness.SaidVO("at_a_party_265_"));
		Assert.True(toy.canRotate);

		// Past -315 it comes round to 0, where it fits: the smoke swaps the toys and the box for the gift.
		Turn(toy);
		Assert.Equal(0, toy.currentRotation);
		Assert.Equal(0f, toy.transform.localRotation.eulerAngles.z, 2);
		Assert.True(Engine.RunUntil(() => round.smokeEmitter.smokeIsShowing, 4));
		Assert.False(toy.canRotate);
		Assert.True(round.partyGift.gameObject.activeSelf);
		Assert.False(toy.gameObject.activeSelf || round.extraToy1.gameObject.activeSelf || round.extraToy2.gameObject.activeSelf || round.answerBox.gameObject.activeSelf);
		Harness.RoundEnds(game, 15);
		Assert.Equal(1, game.currentRound);
		Assert.Equal(4, game.numCorrectRounds);
	}

	[Fact]
	public void ExploreTapsTheRightToyThenFreePlayAfterSix()
	{
		GameAtAParty game = Load(3);
		PartyRound round = Round(game);
		Assert.True(round.partyGift.gameObject.activeSelf);
		Assert.False(round.answerBox.gameObject.activeSelf);
		Assert.False(round.answerToy.GetComponent<TapAudioBtn>().enabled);

		// Another toy is wrong and stays where it is.
		TapToy(round, round.extraToy1);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Harness.SaidVO("at_a_party_275_") + Harness.SaidVO("at_a_party_276_"));
		Assert.Equal(round.extraToy1.posShow, round.extraToy1.transform.localPosition);

		// The right one: the smoke swaps the gift for the box, the toys leave, and the next round comes.
		TapToy(round, round.answerToy);
		Assert.True(Engine.RunUntil(() => round.smokeEmitter.smokeIsShowing, 2));
		Assert.True(round.answerBox.gameObject.activeSelf);
		Assert.False(round.partyGift.gameObject.activeSelf);
		Harness.RoundEnds(game, 15);
		Assert.Equal(round.extraToy2.posOffScreen, round.extraToy2.transform.localPosition);
		Assert.Equal(1, game.currentRound);

		// The debug panel's sixth explore round, then the pop-up: Yes goes to free play, which asks again after three.
		Assert.True(Player.Tap("ShowHideRadioBtn"));
		Assert.True(Player.Tap("ExploreRound6Btn"));
		Assert.Equal(5, game.currentRound);
		PlayExplore(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(4, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		for (int r = 1; r <= 3; r++)
		{
			Assert.Equal(3, game.currentPartyData.DIFFICULTY);
			PlayExplore(game);
			Assert.Equal(r < 3 ? r : 0, game.currentRound);
		}
		Assert.NotNull(game.popUp);
		Assert.Equal(4, game.currentDifficulty);
	}
}
