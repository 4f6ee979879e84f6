using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Grocery Store: words and letters tapped on the belt's item, items dragged into the bag.</summary>
public class GroceryTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty) and waits for the round's voice-over.</summary>
	static GameGroceryStore Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameGroceryStore>("GameGroceryStore", difficulty, game => game.currentGroceryStoreData != null
			&& Harness.Logged("VO/GroceryStore/" + game.currentGroceryStoreData.ROUND_START_VO),
			() => PMGameData.NEXT_SCENE_INDEX = PMGameData.SCENE_INDEX_GROCERY_STORE);  // as the home screen's location tap does
	}

	static void Tap(Component c) { c.GetComponent<tk2dUIItem>().Tap(); Engine.Step(); }

	/// <summary>The belt brings the round's item in 1.25 s; its words and letters take taps once it is there.</summary>
	static GroceryStoreItem Arrived(GameGroceryStore game)
	{
		Engine.Run(1.5f);
		return game.belt.currentItem;
	}

	static void PlayEasy(GameGroceryStore game)
	{
		GroceryStoreItem item = Arrived(game);
		Assert.Equal(game.currentGroceryStoreData.ITEM, item.name);
		foreach (GroceryStoreTextItem word in item.textItemsArray) Tap(word);
		Assert.Equal(item.textItemsArray.Length, game.gameCounter.currentCount);
		Harness.RoundEnds(game);
	}

	static void PlayHard(GameGroceryStore game, GroceryStoreItem item)
	{
		foreach (GroceryStoreTextItem letter in item.letterItemsArray) Tap(letter);
		Harness.RoundEnds(game);
	}

	/// <summary>A drag: press on the item, move the pointer to a point of the world, let go, let the item land.</summary>
	static void Drag(GroceryStoreItem item, Vector3 to) { Harness.PointerDrag(item, to, 0.5f, 1.2f); }

	static Vector3 Bag(GameGroceryStore game) { return game.groceryBag.groceryBagBtn.transform.position; }

	/// <summary>The item furthest along the running belt.</summary>
	static GroceryStoreItem OnBelt(GameGroceryStore game)
	{
		Assert.True(Engine.RunUntil(() => game.belt.runBelt && game.belt.exploreItemList.Count > 0 && game.groceryBag.bagIsShowing, 10), "no item came");
		return game.belt.exploreItemList[0];
	}

	/// <summary>One item into the bag, then a tap on the bag ends the explore round.</summary>
	static void PlayExplore(GameGroceryStore game)
	{
		Drag(OnBelt(game), Bag(game));
		Assert.Equal(1, game.gameCounter.currentCount);
		Tap(game.groceryBag.groceryBagBtn);
		Harness.RoundEnds(game);
	}

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameGroceryStore game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);

		// Each word tapped is counted; the last one ends the round. Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			PlayEasy(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(3, game.numCorrectRounds);

		// A tap on the word instead of its letter is wrong; the round ends when every letter is found, the streak is broken.
		GroceryStoreItem item = Arrived(game);
		Tap(item.textItemsArray[0]);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(0, game.gameCounter.currentCount);
		PlayHard(game, item);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore: the bag comes in and the belt runs.
		PlayEasy(game);
		PlayEasy(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Tap(game.popUp.yesBtn);
		Assert.True(Engine.RunUntil(() => game.popUp == null, 2));
		Assert.Equal(3, game.currentDifficulty);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) PlayExplore(game);
		Assert.NotNull(game.popUp);
		Tap(game.popUp.noBtn);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
		Engine.Step();
		Assert.Equal(errors, Engine.Errors.Count);
	}

	[Fact]
	public void WordsCountOnceAndLettersAreJudgedByTheRoundsLetter()
	{
		// Easy: the register counts the words and says each number; a counted word takes no more taps.
		GameGroceryStore game = Load();
		GroceryStoreItem item = Arrived(game);
		Assert.True(game.register.isNumberCounter);
		Assert.False(game.register.registerTxt.gameObject.activeSelf);
		Tap(item.textItemsArray[0]);
		Tap(item.textItemsArray[0]);
		Assert.Equal(1, game.register.currentCount);
		Assert.Equal("1", game.register.registerTxt.text);
		Assert.Equal(1, Harness.SaidVO("number_1_"));
		Assert.False(game.userAnsweredWrong);

		// Hard: the register shows the letter; each of its letters counts once; no mistake keeps the streak and hard.
		game = Load(2);
		item = Arrived(game);
		string letter = game.currentGroceryStoreData.ITEM_LETTER;
		Assert.Equal(letter, game.register.registerTxt.text);
		Assert.True(game.register.registerTxt.gameObject.activeSelf);
		Assert.Equal(item.textItemsArray.Sum(w => w.name.Count(c => c.ToString() == letter)), item.letterItemsArray.Length);
		Tap(item.letterItemsArray[0]);
		Assert.Equal(1, game.gameCounter.currentCount);
		PlayHard(game, item);
		Assert.Equal(4, game.numCorrectRounds);
		Assert.Equal(2, game.currentDifficulty);

		// A word tapped instead of a letter is wrong and counts nothing.
		item = Arrived(game);
		Tap(item.textItemsArray[0]);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Harness.SaidVO("trysomethingdifferent_"));
		Assert.Equal(0, game.gameCounter.currentCount);
	}

	[Fact]
	public void ExploreItemsGoIntoTheBagOrBackOnTheBeltAndTwentyEndTheRound()
	{
		GameGroceryStore game = Load(3);

		// Idle, the counting reminder plays; a tap on the empty bag does nothing.
		Engine.Run(GameBase.inactiveTimerDefaultTime + 2);
		Assert.True(Harness.SaidVO("grocery_store_134_") > 0);
		Tap(game.groceryBag.groceryBagBtn);
		Assert.False(game.belt.clearingItems);

		// Let go off the bag, the item goes back on the belt and the belt runs again.
		GroceryStoreItem item = OnBelt(game);
		Drag(item, new Vector3(-500, 300, 0));
		Assert.Equal(220, item.transform.localPosition.y);
		Assert.Contains(item, game.belt.exploreItemList);
		Assert.True(game.belt.runBelt);
		Assert.Equal(0, game.gameCounter.currentCount);

		// Into the bag: counted and said, out of the belt's list; at twenty the bag closes and the round ends by itself.
		for (int i = 1; i <= 20; i++)
		{
			item = OnBelt(game);
			Drag(item, Bag(game));
			Assert.Equal(i, game.register.currentCount);
			Assert.Same(game.groceryBag.bagContainer.transform, item.transform.parent);
		}
		Assert.Equal(1, Harness.SaidVO("number_20_"));
		Harness.RoundEnds(game);
		Assert.Equal(1, game.currentRound);
		Assert.Equal(0, game.gameCounter.currentCount);
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace.Contains("Grocery"));
	}
}
