/*
 * Plays the Kitchen game with real drags. Load boots a fresh device with the server up and loads
 * GameKitchen straight from home, IntroOver waits until items can be dragged, and Enter chains the
 * two. Slots gives, for each slot, the item names it accepts. PlayRound fills each non-empty slot
 * with a distinct matching item, adds one extra item in difficulty 3, taps the lever and waits for
 * the round to change. Log prefixes are compared before and after an action, so only new lines
 * count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Kitchen game: items dragged into the blender, the lever, the rounds.</summary>
public class KitchenTests
{
	static readonly Vector3 Blender = new Vector3(0, 200, 0);

	/// <summary>Boots to the home screen, loads the game as the hub's Play does, and waits for the first round's items.</summary>
	static GameKitchen Enter() { GameKitchen game = Load(); IntroOver(game); return game; }

	/// <summary>Boots to the home screen and loads the game as the hub's Play does; its first round's intro has begun.</summary>
	static GameKitchen Load()
	{
		Harness.StartServer();
		Harness.NewDevice();
		lock (Debug.Lines) Debug.Lines.Clear();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 40, 0.05f));
		Engine.Run(1);
		Application.LoadLevel("GameKitchen");
		GameKitchen game = null;
		Assert.True(Engine.RunUntil(() => (game = Object.FindObjectOfType<GameKitchen>()) != null && game.currentKitchenData != null, 10));
		return game;
	}

	/// <summary>Runs until the round's intro lines are over and the items can be dragged.</summary>
	static void IntroOver(GameKitchen game)
	{
		// && binds tighter than ||, so the wait ends when both intro lines have played, or, in
		// difficulty 3, once tap voice-overs are allowed.
		Assert.True(Engine.RunUntil(() => game.introVOCount == 2 || game.currentDifficulty == 3 && PMGameData.CAN_PLAY_TAP_VO, 10));
	}

	static KitchenItem[] Items(GameKitchen game) { return game.kitchenItemsContainer.GetComponentsInChildren<KitchenItem>(true); }

	static string[][] Slots(KitchenData d)
	{
		return new[] { d.ITEM_1_OPTIONS, d.ITEM_2_OPTIONS, d.ITEM_3_OPTIONS, d.ITEM_4_OPTIONS, d.ITEM_5_OPTIONS, d.ITEM_6_OPTIONS };
	}

	/// <summary>A drag: press on the item, move the pointer to a point of the world, let go, let it settle.</summary>
	static void Drop(KitchenItem item, Vector3 to) { Harness.PointerDrag(item, to, 0.1f, 1); }

	/// <summary>Drops one right item per slot (any one item in explore), pulls the lever and waits for the next round or the pop-up.</summary>
	static void PlayRound(GameKitchen game)
	{
		// Items leave the free list once used, so two slots that accept the same name get distinct
		// items; First throws when no item fits.
		List<KitchenItem> free = Items(game).ToList();
		foreach (string[] slot in Slots(game.currentKitchenData).Where(s => s.Length > 0))
		{
			KitchenItem item = free.First(i => slot.Contains(i.name));
			free.Remove(item);
			Drop(item, Blender);
		}
		if (game.currentKitchenData.DIFFICULTY == 3) Drop(free[0], Blender);
		Assert.True(game.kitchenBlender.blenderBtn.isGlowing);
		// Read before the tap, so the wait can tell a next round, a new difficulty or the pop-up
		// apart from the current state.
		int round = game.currentRound, difficulty = game.currentDifficulty;
		game.kitchenBlender.blenderBtn.uiItem.Tap();
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.currentDifficulty != difficulty || game.popUp != null, 20, 0.05f));
		if (game.popUp == null) IntroOver(game);
	}

	[Fact]
	public void RoundsMoveToHardThenExploreThenThePopUp()
	{
		GameKitchen game = Enter();
		Assert.Equal(1, game.currentDifficulty);
		PlayRound(game);
		Assert.Equal(1, game.numCorrectRounds);

		// This item is named in no slot: it goes back to its start, the counter stays 0 and new
		// kitchen_329_ lines appear.
		KitchenItem wrong = Items(game).First(i => !Slots(game.currentKitchenData).Any(s => s.Contains(i.name)));
		int negatives = Harness.Count("kitchen_329_");
		Drop(wrong, Blender);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(wrong.posStart, wrong.transform.localPosition);
		Assert.Equal(0, game.gameCounter.currentCount);
		Assert.True(Harness.Count("kitchen_329_") > negatives);
		PlayRound(game);
		// A round with a wrong drop leaves numCorrectRounds at 0 here, down from 1.
		Assert.Equal(0, game.numCorrectRounds);

		// Three clean rounds from 0 take difficulty 1 to 2, and one round at 2 then moves to 3
		// with currentRound back at 0.
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.Equal(3, game.numCorrectRounds);
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(2, game.currentKitchenData.DIFFICULTY);
		PlayRound(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);

		// Three explore rounds bring up the keep-playing pop-up. Yes keeps difficulty 3, three
		// more rounds bring the pop-up back, and No leaves for the hub.
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.NotNull(game.popUp);
		Assert.True(Player.Tap("YesBtn"));
		Engine.Run(2);
		Assert.True(game.popUp == null);
		Assert.Equal(3, game.currentDifficulty);
		for (int i = 0; i < 3; i++) PlayRound(game);
		Assert.True(Player.Tap("NoBtn"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 5));
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace.Contains("Kitchen"));
	}

	[Fact]
	public void SpeakerTappedDuringTheRoundsFirstLinePlaysTheHelpAndTheRoundGoesOn()
	{
		GameKitchen game = Load();
		// Load stops at the start of the intro, so the speaker is tapped while the first Kitchen
		// voice-over is playing.
		Assert.True(Engine.RunUntil(() => Harness.Said("VO/Kitchen/") > 0, 5, 0.05f));
		Assert.True(Player.Tap("SpeakerBtn"));
		Engine.Run(4);
		Assert.Equal(2, game.introVOCount);
		Assert.Equal(1, Harness.SaidVO(game.currentKitchenData.ROUND_START_VO_1));
		Assert.Equal(1, Harness.SaidVO(game.currentKitchenData.ROUND_START_VO_2));
		KitchenItem item = Items(game).First(i => game.currentKitchenData.ITEM_1_OPTIONS.Contains(i.name));
		Drop(item, Blender);
		Assert.Equal(1, game.gameCounter.currentCount);
		Player.Command("key Escape");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 5));
	}

	[Fact]
	public void ExploreSaysTheBlenderIsFullOnceAnItemRestsInItsOverflowZone()
	{
		GameKitchen game = Harness.LoadGame<GameKitchen>("GameKitchen", 3, g => g.currentKitchenData != null);
		Engine.Run(2);
		KitchenItem[] items = Items(game);
		Drop(items[0], Blender);
		// The first item rests in the overflow zone. A second drop is bounced back to its start,
		// the counter stays at 1, and kitchen_360_ is logged again.
		Assert.True(items[0].inOverflowZone);
		int full = Harness.Count("kitchen_360_");
		Drop(items[1], Blender);
		Assert.True(Harness.Count("kitchen_360_") > full);
		Assert.Equal(items[1].posStart, items[1].transform.localPosition);
		Assert.Equal(1, game.gameCounter.currentCount);
	}

	[Fact]
	public void ItemsAreJudgedByNameLowestOpenSlotFirst()
	{
		GameKitchen game = Enter();
		KitchenItem[] items = Items(game);
		KitchenItem strawberry = items.First(i => i.name == "strawberry"), banana = items.First(i => i.name == "banana");
		string[] none = new string[0];
		// A hand-made round: slot 1 takes strawberry and slot 2 takes banana or strawberry, with
		// left and right arrows for the two slots, each arrow count set to 1 below.
		game.currentKitchenData = new KitchenData { DIFFICULTY = 1, ITEM_1_OPTIONS = new[] { "strawberry" }, ITEM_2_OPTIONS = new[] { "banana", "strawberry" },
			ITEM_3_OPTIONS = none, ITEM_4_OPTIONS = none, ITEM_5_OPTIONS = none, ITEM_6_OPTIONS = none, ITEM_1_ARROW = "left", ITEM_2_ARROW = "right" };
		game.setRoundFoundAnswers();
		game.arrowsContainer.arrowLeft.currentCount = game.arrowsContainer.arrowRight.currentCount = 1;
		Assert.False(game.checkAllRoundsFilled());
		// With false the check only answers, so foundAnswer1 is still unset afterward.
		Assert.True(game.checkIfCorrectItem(strawberry, false));
		Assert.False(game.foundAnswer1);
		// Traced with true: the first strawberry fills slot 1 (left arrow goes from 1 to 0), the
		// second fills slot 2 (right arrow goes to 0), and banana is then refused because no open
		// slot takes it.
		Assert.True(game.checkIfCorrectItem(strawberry, true));
		Assert.True(game.foundAnswer1);
		Assert.False(game.foundAnswer2);
		Assert.Equal(0, game.arrowsContainer.arrowLeft.currentCount);
		Assert.True(game.checkIfCorrectItem(strawberry, true));
		Assert.Equal(0, game.arrowsContainer.arrowRight.currentCount);
		Assert.False(game.checkIfCorrectItem(banana, true));
		Assert.True(game.checkAllRoundsFilled());

		game.currentKitchenData.DIFFICULTY = 3;
		// In difficulty 3 the same banana is accepted even though both slots are filled, and the
		// right arrow stays at 0.
		Assert.True(game.checkIfCorrectItem(banana, true));
		Assert.Equal(0, game.arrowsContainer.arrowRight.currentCount);
	}

	[Fact]
	public void DropsOffTheBlenderOrIntoAFullOneAreNotWrongAndTheLeverPromptRepeats()
	{
		GameKitchen game = Enter();
		KitchenItem first = Items(game).First(i => Slots(game.currentKitchenData).Any(s => s.Contains(i.name)));
		Drop(first, new Vector3(0, -500, 0));
		Assert.Equal(first.posStart, first.transform.localPosition);
		Assert.False(game.userAnsweredWrong);
		Assert.False(game.foundAnswer1);

		List<KitchenItem> free = Items(game).ToList();
		foreach (string[] slot in Slots(game.currentKitchenData).Where(s => s.Length > 0))
		{
			KitchenItem item = free.First(i => slot.Contains(i.name));
			free.Remove(item);
			Drop(item, Blender);
		}
		Assert.True(game.kitchenBlender.blenderBtn.isGlowing);
		Assert.Equal(Slots(game.currentKitchenData).Count(s => s.Length > 0), game.gameCounter.currentCount);
		int full = Harness.Count("kitchen_360_");
		Drop(free[0], Blender);
		Assert.Equal(free[0].posStart, free[0].transform.localPosition);
		Assert.False(game.userAnsweredWrong);
		Assert.True(Harness.Count("kitchen_360_") > full);

		int prompts = Harness.Count("kitchen_311_");
		// Eleven idle seconds with the lever ready must log new kitchen_311_ lines.
		Engine.Run(11, 0.05f);
		Assert.True(Harness.Count("kitchen_311_") > prompts);
	}
}
