using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>In Town: sign, letter and true-sign tiles dragged from the tray up onto the buildings, the levels.</summary>
public class TownTests
{
	/// <summary>Boots to home, loads the game as the hub's Play does (at the debugger's difficulty, 0 = as a child starts) and waits for the tray's tiles to take presses.</summary>
	static GameInTown Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameInTown>("GameInTown", difficulty, game => game.currentInTownData != null && game.itemUI.canScroll);
	}

	static InTownItem[] Tiles(GameInTown game) { return game.itemUI.scrollContainer.GetComponentsInChildren<InTownItem>(); }

	static InTownBuilding[] Open(GameInTown game) { return game.townScroller.buildingsArray.Where(b => !b.signFixed).ToArray(); }

	static InTownBuilding Building(GameInTown game, string name) { return game.townScroller.buildingsArray.First(b => b.name == name); }

	static InTownItem Right(GameInTown game, InTownBuilding b) { return Tiles(game).First(t => t.name == b.originalSignName || t.name == b.originalSignLetter); }

	static int Said(string vo) { return Harness.Count("VO/InTown/" + vo + "en"); }

	/// <summary>Once the tray has settled, presses the tile, drags it up off the tray (which picks it up), on to a point of the world (it keeps the 100 it was lifted by below the pointer), and lets go there; the tile lands or is back in its slot.</summary>
	static void Drop(InTownItem tile, Vector3 world)
	{
		Engine.Run(0.6f);
		Vector3 from = tile.transform.position;
		Input.SetMouse(Camera.main.WorldToScreenPoint(from), true);
		Engine.Step();
		tile.uiItem.Press();
		Input.SetMouse(Camera.main.WorldToScreenPoint(from + new Vector3(0, 100, 0)), true);
		Engine.Run(0.05f);
		Assert.True(tile.stuckToMouse);
		Input.SetMouse(Camera.main.WorldToScreenPoint(world + new Vector3(0, 100, 0)), true);
		Engine.Run(0.05f);
		Input.SetMouse(Camera.main.WorldToScreenPoint(world + new Vector3(0, 100, 0)), false);
		Engine.Step();
		tile.uiItem.Release();
		Engine.Run(0.3f);
	}

	static void Drop(InTownItem tile, InTownBuilding b) { Drop(tile, b.transform.position); }

	/// <summary>The right tile on every open building, then waits for the next level (or the pop-up).</summary>
	static void PlayLevel(GameInTown game)
	{
		foreach (InTownBuilding b in Open(game))
		{
			Drop(Right(game, b), b);
			Assert.True(b.signFixed);
		}
		Assert.True(Engine.RunUntil(() => game.popUp != null || Tiles(game).Length == 6 && game.itemUI.canScroll, 10), "the level did not end");
	}

	[Fact]
	public void LevelsGoOneTwoThreeThenThreeRepeatsAndNoReturnsToTheHub()
	{
		GameInTown game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);
		InTownBuilding[] open = Open(game);
		Assert.Equal(new[] { "Bank", "GroceryStore", "Hospital", "Library", "PostOffice", "ToyStore" }, open.Select(b => b.name).OrderBy(n => n));
		Assert.All(open, b => Assert.False(b.sign.gameObject.activeSelf));
		Assert.Equal(open.Select(b => b.originalSignName).OrderBy(n => n), Tiles(game).Select(t => t.name).OrderBy(n => n));

		// A wrong tile goes back to the tray with the wrong-answer line.
		InTownItem wrong = Right(game, open[1]);
		Vector3 slot = wrong.transform.localPosition;
		Drop(wrong, open[0]);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(1, Said("in_town_392_"));
		Assert.False(open[0].signFixed);
		Assert.Same(game.itemUI.scrollContainer.transform, wrong.transform.parent);
		Assert.Equal(slot, wrong.transform.localPosition);

		// A right one takes the sign's place and names the building.
		InTownItem right = Right(game, open[0]);
		Drop(right, open[0]);
		Assert.Same(open[0].transform, right.transform.parent);
		Assert.Equal(open[0].sign.transform.localPosition, right.transform.localPosition);
		Assert.Equal(1, Said(open[0].roundEndVo));
		Assert.Equal(5, Tiles(game).Length);

		// All fixed: the letters level, its buildings' first letters masked.
		PlayLevel(game);
		Assert.Equal(2, game.currentDifficulty);
		Assert.Equal(new[] { "BusStop", "FireStation", "GasStation", "IceCreamTruck", "Laundromat", "School" }, Open(game).Select(b => b.name).OrderBy(n => n));
		Assert.All(Open(game), b => Assert.True(b.letterMasker.gameObject.activeSelf));
		Assert.All(Tiles(game), t => Assert.StartsWith("in_town_letter_", t.name));

		// Then the true signs; the first explore level ends at the keep-playing pop-up, then every third: Yes plays on, No goes to the hub.
		PlayLevel(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Null(game.popUp);
		PlayLevel(game);
		Assert.NotNull(game.popUp);
		Assert.True(Player.Tap("YesBtn"));
		Assert.True(Engine.RunUntil(() => Tiles(game).Length == 6 && game.itemUI.canScroll, 10));
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(6, Open(game).Length);
		PlayLevel(game);
		PlayLevel(game);
		Assert.True(game.popUp == null);
		PlayLevel(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Assert.True(Player.Tap("NoBtn"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
	}

	[Fact]
	public void ALetterFitsOnlyItsOpenBuildingAndDropsOffTheBuildingsCostNothing()
	{
		GameInTown game = Load(2);
		InTownItem g = Tiles(game).First(t => t.name == "in_town_letter_g");
		Vector3 slot = g.transform.localPosition;

		// Between two buildings: back to the tray, no penalty.
		Drop(g, Building(game, "GroceryStore").transform.position + new Vector3(640, 0, 0));
		Assert.False(game.userAnsweredWrong);
		Assert.Equal(slot, g.transform.localPosition);

		// The grocery store starts with G too, but its sign is whole this level: refused.
		Drop(g, Building(game, "GroceryStore"));
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(slot, g.transform.localPosition);

		// On the gas station it covers the mask, sized and tinted as the building's letter.
		InTownBuilding gas = Building(game, "GasStation");
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f), g.sprite.color);
		Drop(g, gas);
		Assert.True(gas.signFixed);
		Assert.Equal(gas.letter.transform.localPosition, g.transform.localPosition);
		Assert.Equal(gas.letter.color, g.sprite.color);
	}

	[Fact]
	public void ExploreBuildingsShowAnothersSignAndTheTrueOneReplacesIt()
	{
		GameInTown game = Load(3);
		InTownBuilding[] open = Open(game);
		string[] shown = open.Select(b => b.sign.GetCurrentSpriteDef().name).ToArray();
		Assert.All(open, b => Assert.NotEqual(b.originalSignName, b.sign.GetCurrentSpriteDef().name));
		Assert.Equal(open.Select(b => b.originalSignName).OrderBy(n => n), shown.OrderBy(n => n));

		// The tile of the sign a building wears is wrong there; its own one hides the wrong sign.
		InTownBuilding b0 = open[0];
		Drop(Tiles(game).First(t => t.name == shown[0]), b0);
		Assert.True(game.userAnsweredWrong);
		Assert.False(b0.signFixed);
		Drop(Right(game, b0), b0);
		Assert.True(b0.signFixed);
		Assert.False(b0.sign.gameObject.activeSelf);
		string[] signs = { "bus_stop", "ice_cream", "bank", "fire_station", "school", "gas_station" }, lines = { "403", "404", "407", "406", "405", "402" };
		Assert.Equal(1, Said("in_town_" + lines[System.Array.FindIndex(signs, s => b0.originalSignName == "in_town_sign_" + s)] + "_"));
	}

	[Fact]
	public void TheTownScrollsBetweenItsEndsAndTheTrayCentresOnceItFits()
	{
		GameInTown game = Load();
		Transform town = game.townScroller.transform;
		Input.SetMouse(Camera.main.WorldToScreenPoint(Vector3.zero), true);
		Engine.Step();
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(-600, 0, 0)), true);
		Engine.Step();
		Assert.Equal(-600, town.localPosition.x, 1);
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(-1000, 0, 0)), false);
		Engine.Run(2);
		Assert.True(town.localPosition.x < -1000);
		Input.SetMouse(Camera.main.WorldToScreenPoint(Vector3.zero), true);
		Engine.Step();
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(20000, 0, 0)), true);
		Engine.Step();
		Assert.Equal(0, town.localPosition.x);
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(-20000, 0, 0)), true);
		Engine.Step();
		Assert.Equal(-15456 + 2048, town.localPosition.x);
		Input.SetMouse(Vector3.zero, false);
		Engine.Step();

		// Six tiles are wider than the screen; five after a placement fit, centred, and no longer scroll.
		Assert.True(game.itemUI.containerWidth > 2048);
		InTownBuilding b = Open(game)[0];
		Drop(Right(game, b), b);
		Assert.True(game.itemUI.killScrolling);
		Engine.Run(0.5f);
		float centre = game.itemUI.scrollContainer.transform.localPosition.x;
		Assert.Equal(1024 - game.itemUI.containerWidth / 2 + 50, centre, 1);
	}
}
