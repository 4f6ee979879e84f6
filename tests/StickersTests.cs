using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stickers: no rounds; stickers pulled from the bank onto the season pages, the trash, the swipes.</summary>
public class StickersTests
{
	/// <summary>Boots to home, opens the stickers location and loads the game as the hub's Play does (in the scene's season, or another), until the bank is open.</summary>
	static GameStickers Load(StickerSeason? season = null)
	{
		Harness.NoServer();
		Harness.NewDevice();
		Harness.BootToHome();
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCENE_INDEX_STICKERS;
		Application.LoadLevel("GameStickers");
		Engine.Step();
		GameStickers game = Object.FindObjectOfType<GameStickers>();
		if (season != null) game.currentSeason = season.Value;
		Assert.True(Engine.RunUntil(() => game.stickersBank.isOpen, 5), "the bank did not open");
		Engine.Run(1);
		return game;
	}

	static Vector3 OnScreen(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

	/// <summary>Presses at a point of the world (and the item there), drags to another and lets go.</summary>
	static void Drag(Vector3 from, Vector3 to, tk2dUIItem item = null)
	{
		Input.SetMouse(OnScreen(from), true);
		Engine.Step();
		if (item != null) item.Press();
		Input.SetMouse(OnScreen(to), true);
		Engine.Run(0.1f);
		Input.SetMouse(OnScreen(to), false);
		Engine.Step();
		if (item != null) item.Release();
		Engine.Step();
	}

	/// <summary>A sticker pulled up from the bank's thumb to a point of the page.</summary>
	static BankItemFull Pull(GameStickers game, int thumb, Vector3 to)
	{
		BankItemThumb from = Object.FindObjectsOfType<BankItemThumb>()[thumb];
		Drag(from.transform.position, to, from.GetComponent<tk2dUIItem>());
		return game.stickersBank.lastfullItem;
	}

	static void Swipe(GameStickers game, float dx)
	{
		Drag(new Vector3(-dx / 2, 0, 0), new Vector3(dx / 2, 0, 0));
		Engine.Run(1.5f);
	}

	[Fact]
	public void StickersArePlacedFlippedTrashedAndClearedAndTheSwipesStopAtTheSeason()
	{
		GameStickers game = Load();
		int errors = Engine.Errors.Count;
		BankItemsContainer placed = game.bankItemsContainer;
		Assert.Equal(4, game.BGIndex);
		Assert.Equal(-10908, game.seasonalContainers.transform.localPosition.x);
		Assert.Equal(new[] { "1_sticker_item_001", "1_sticker_item_006" }, Object.FindObjectsOfType<BankItemThumb>().Where((t, i) => i % 5 == 0).Select(t => t.textureName));

		// A sticker pulled up from the bank lands where the finger is, on the page in view; the flip button mirrors it.
		BankItemFull first = Pull(game, 0, new Vector3(-400, 200, 0));
		Assert.NotNull(first);
		Assert.Same(placed.transform, first.transform.parent);
		Assert.Equal(4, first.stickerSeasonIndex);
		Assert.Equal(-400, first.transform.position.x, 1);
		Assert.False(first.stuckToMouse);
		game.flipBtn.Tap();
		Engine.Step();
		Assert.Equal(-1, first.transform.localScale.x);
		BankItemFull second = Pull(game, 1, new Vector3(200, 200, 0));
		Assert.Equal(2, placed.getNumFullItems());

		// The bank closed shows the trash: a sticker dropped on it is gone.
		game.stickersBank.plusMinusBtn.Tap();
		Assert.True(game.trashBtn.gameObject.activeInHierarchy);
		Drag(first.transform.position, game.trashBtn.transform.position, first.GetComponent<tk2dUIItem>());
		Engine.Step();
		Assert.True(first == null);
		Assert.Equal(1, placed.getNumFullItems());

		// The trash button asks first; Yes clears the page.
		game.trashBtn.Tap();
		Assert.NotNull(game.popUp);
		game.popUp.yesBtn.Tap();
		Engine.Run(1);
		Assert.True(second == null);
		Assert.Equal(0, placed.getNumFullItems());

		// A swipe left stops at the season's page; right goes back a page, left again returns.
		Swipe(game, -1000);
		Assert.Equal(4, game.BGIndex);
		Swipe(game, 1000);
		Assert.Equal(3, game.BGIndex);
		Assert.Equal(-8181, game.seasonalContainers.transform.localPosition.x);
		Assert.Equal(-8181, placed.transform.localPosition.x);
		Assert.True(game.seasonContainerSpring.gameObject.activeSelf);
		Assert.False(game.seasonContainerSummer.gameObject.activeSelf);
		Swipe(game, -1000);
		Assert.Equal(4, game.BGIndex);
		Assert.Equal(-10908, game.seasonalContainers.transform.localPosition.x);

		Assert.Equal(errors, Engine.Errors.Count);
		game.backBtn.Tap();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
	}

	[Fact]
	public void AFirstVisitInTheDefaultSeasonEndsItsIntroAndAReturnGoesStraightToTheSeason()
	{
		// Already on the season's page: the intro ends at once, the bank fills and Back works.
		GameStickers game = Load(StickerSeason.Default);
		Assert.Equal(0, game.BGIndex);
		Assert.False(PMGameData.FIRST_TIME_GOING_TO_STICKERS);
		Assert.Equal(6, Object.FindObjectsOfType<BankItemThumb>().Length);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);
		game.backBtn.Tap();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));

		// A return visit, by the hub's Play, starts on the season's page with only that page shown.
		Engine.Run(2);
		Player.Tap("PlayBtn");
		Assert.True(Engine.RunUntil(() => (game = Object.FindObjectOfType<GameStickers>()) != null && game.stickersBank.isOpen, 3));
		Assert.Equal(4, game.BGIndex);
		Assert.Equal(-10908, game.seasonalContainers.transform.localPosition.x);
		Assert.False(game.seasonContainerDefault.activeSelf);
		Assert.True(game.seasonContainerSummer.gameObject.activeSelf);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);
	}
}
