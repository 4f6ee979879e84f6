using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The restaurant: loaded from the home screen as the hub's Play does, played by dragging foods onto plates.</summary>
public class RestaurantTests
{
	/// <summary>Boots to home, loads the game (at the debugger's difficulty, 0 = as a child starts) and waits for the first round's voice-over.</summary>
	static GameRestaurant Load(int difficulty = 0)
	{
		return Harness.LoadGame<GameRestaurant>("GameRestaurant", difficulty, game => game.currentRestaurantData != null
			&& Harness.Logged("VO/Restaurant/" + game.currentRestaurantData.ROUND_START_VO));
	}

	/// <summary>Presses the food, drags it to the plate (null: lets go where it is), releases it and lets it settle.</summary>
	static void Drop(RestaurantFood food, RestaurantPlate plate)
	{
		Harness.Drag(food, plate);
		Engine.Run(0.6f);
	}

	static RestaurantFood[] Foods(GameRestaurant game) { RestaurantTable t = game.table; return new[] { t.foodLeft, t.foodCenter, t.foodRight }; }

	static string Name(RestaurantFood food) { return food.currentRestaurantData.ROUND_FOODS[food.positionIndex]; }

	/// <summary>A food on the table, right (or wrong) for the round in English.</summary>
	static RestaurantFood Food(GameRestaurant game, bool right)
	{
		return Foods(game).First(f => f.gameObject.activeSelf && f.transform.parent == game.table.transform && game.currentRestaurantData.ANSWER_FOOD_EN.Contains(Name(f)) == right);
	}

	static RestaurantPlate[] Plates(GameRestaurant game) { RestaurantTable t = game.table; return new[] { t.plateLeft, t.plateCenter, t.plateRight }.Where(p => p.gameObject.activeSelf).ToArray(); }

	/// <summary>A right food on every shown plate; the round ends when the last one lands and its end voice-over is over.</summary>
	static void Play(GameRestaurant game)
	{
		int round = game.currentRound;
		foreach (RestaurantPlate plate in Plates(game)) Drop(Food(game, true), plate);
		Assert.True(Engine.RunUntil(() => game.currentRound != round || game.popUp != null, 10), "the round did not end");
	}

	/// <summary>Sets one round of the level data on the table, as the game's InitNewRound does after picking it.</summary>
	static RestaurantData Serve(GameRestaurant game, string name)
	{
		RestaurantData data = game.currentRestaurantData = RestaurantLevelData.restaurantDictionary[name];
		game.table.initNewRound(data);
		return data;
	}

	static void RoundEnds(GameRestaurant game, int round) { Assert.True(Engine.RunUntil(() => game.currentRound != round, 5), "the round did not end"); }

	[Fact]
	public void RoundsGoFromEasyToHardToExploreAndTheKeepPlayingPopUp()
	{
		GameRestaurant game = Load();
		int errors = Engine.Errors.Count;
		Assert.Equal(1, game.currentDifficulty);

		// Three right rounds in a row move to hard.
		for (int r = 1; r <= 3; r++)
		{
			Play(game);
			Assert.Equal(r, game.currentRound);
		}
		Assert.Equal(2, game.currentDifficulty);

		// A wrong food is judged wrong and goes back; the round still ends on the right one, and the streak is broken.
		Drop(Food(game, false), Plates(game)[0]);
		Assert.True(game.userAnsweredWrong);
		Play(game);
		Assert.Equal(0, game.numCorrectRounds);
		Assert.Equal(1, game.currentDifficulty);

		// Six rounds move to explore: one diner in the middle, one plate.
		Play(game);
		Play(game);
		Assert.Equal(3, game.currentDifficulty);
		Assert.Equal(0, game.currentRound);
		Assert.Equal(new[] { "none", "none" }, new[] { game.currentRestaurantData.ROUND_ANIMALS[0], game.currentRestaurantData.ROUND_ANIMALS[2] });
		Assert.Same(game.table.plateCenter, Plates(game).Single());

		// Three explore rounds bring the keep-playing pop-up: Yes plays on.
		for (int r = 0; r < 3; r++) Play(game);
		Assert.NotNull(game.popUp);
		Harness.AnswerPopUp(game, true);
		Assert.Equal(3, game.currentDifficulty);
		Assert.True(game.table.chairCenter.currentAnimal != null);

		// Three more, and No returns to the hub.
		for (int r = 0; r < 3; r++) Play(game);
		Assert.NotNull(game.popUp);
		Assert.Equal(errors, Engine.Errors.Count);
		Harness.AnswerPopUp(game, false);
	}

	[Fact]
	public void DropsAreJudgedByTheRoundsAnswersInTheCurrentLanguage()
	{
		GameRestaurant game = Load();
		Serve(game, "easy_2");
		RestaurantFood wrong = Food(game, false), right = Food(game, true);
		Vector3 start = wrong.transform.localPosition;

		// Let go off the plates: back to its place, not a mistake.
		Drop(wrong, null);
		Assert.False(game.userAnsweredWrong);
		Assert.Equal(start, wrong.transform.localPosition);

		// On the plate but not among the answers: wrong, a retry prompt, back to its place and can be grabbed again.
		System.Func<int> retries = () => Harness.Said("VO/Restaurant/restaurant_58_en") + Harness.Said("VO/Restaurant/restaurant_73_en");
		int before = retries();
		Drop(wrong, game.table.plateCenter);
		Assert.True(game.userAnsweredWrong);
		Assert.Equal(before + 1, retries());
		Assert.Equal(start, wrong.transform.localPosition);
		Assert.False(game.table.plateCenter.hasFood);
		Drop(wrong, game.table.plateCenter);
		Assert.Equal(before + 2, retries());

		// The right one lands on the plate; the goose celebrates with its own sound and the other foods are locked.
		int round = game.currentRound;
		Drop(right, game.table.plateCenter);
		Assert.Same(game.table.plateCenter.transform, right.transform.parent);
		Assert.True(game.table.plateCenter.hasFood);
		Assert.Equal(1, Harness.Said("SFX/Restaurant/Goose"));
		wrong.GetComponent<tk2dUIItem>().Press();
		Assert.Null(game.currentlyGrabbedItem);
		RoundEnds(game, round);

		// The answers follow the language: the dog takes a donut in English and a pear in Spanish.
		string language = PMGameData.CURRENT_LANGAUGE;
		try
		{
			Serve(game, "hard_3");
			PMGameData.CURRENT_LANGAUGE = "es";
			Drop(Foods(game).First(f => Name(f) == "donut"), game.table.plateCenter);
			Assert.False(game.table.plateCenter.hasFood);
			Drop(Foods(game).First(f => Name(f) == "pear"), game.table.plateCenter);
			Assert.True(game.table.plateCenter.hasFood);
		}
		finally { PMGameData.CURRENT_LANGAUGE = language; }
	}

	[Fact]
	public void AFullTableCountsTheFoodsThenCelebratesAndLocksTheFoods()
	{
		GameRestaurant game = Load();
		RestaurantData round = Serve(game, "easy_4");
		Assert.Equal(new[] { "AnimalBeeLeft", "AnimalBeeCenter", "AnimalBeeRight" }, new[] { game.table.chairLeft, game.table.chairCenter, game.table.chairRight }.Select(c => c.currentAnimal.name));

		// Each of the three plates counts its food; the round ends only with the last.
		RestaurantFood[] foods = Foods(game);
		RestaurantPlate[] plates = Plates(game);
		for (int i = 0; i < 3; i++)
		{
			Drop(foods[i], plates[i]);
			Assert.Equal(1, Harness.Said("VO/Shared/number_" + (i + 1) + "_en"));
			Assert.Equal(i == 2, game.table.areAllPlatesComplete());
		}
		Assert.False(PMGameData.CAN_PLAY_TAP_VO);
		Assert.Equal(1, Harness.Said("SFX/Restaurant/BeeCenter"));
		RoundEnds(game, 0);
		Assert.Equal(1, Harness.Said("VO/Restaurant/" + round.ROUND_END_VO + "en"));
		Assert.True(Engine.RunUntil(() => PMGameData.CAN_PLAY_TAP_VO, 5), "the next round's intro did not end");

		// An empty food slot stays hidden; a tap names the food (every pie is "pie"); popcorn puts the bowl on the table;
		// the tiger celebrates with the lion's sound.
		Serve(game, "easy_5");
		Assert.False(game.table.foodCenter.gameObject.activeSelf);
		Drop(game.table.foodLeft, null);
		Assert.Equal(1, Harness.Said("VO/Restaurant/pie_en"));
		Assert.False(game.table.popcornOnTable.gameObject.activeSelf);
		Serve(game, "explore_3");
		Assert.True(game.table.popcornOnTable.gameObject.activeSelf);
		Serve(game, "hard_1");
		Drop(Food(game, true), game.table.plateCenter);
		Assert.Equal(1, Harness.Said("SFX/Restaurant/Lion"));
	}

	[Fact]
	public void ExploreRoundsTakeEitherAnswerNameTheFoodAndChangeTheDiner()
	{
		GameRestaurant game = Load(3);
		string[] diners = new string[3];
		for (int r = 0; r < 3; r++)
		{
			RestaurantData round = game.currentRestaurantData;
			diners[r] = round.ROUND_ANIMALS[1];
			RestaurantFood food = Foods(game).Where(f => round.ANSWER_FOOD_EN.Contains(Name(f))).ElementAt(r % 2);
			string named = "VO/Restaurant/" + Name(food) + "_en";
			Drop(food, game.table.plateCenter);
			Assert.Equal(1, Harness.Said(named));
			RoundEnds(game, r);
		}
		// A new diner each round, never the one just served.
		for (int r = 1; r < 3; r++) Assert.NotEqual(diners[r - 1], diners[r]);
	}
}
